/*
 * Plays a skit script on a UI panel. The static Open builds the panel in its own UI group, adds
 * this component to it, hides the main sim view and hooks screen taps; PlayScene then looks up a
 * script and runs PlaySceneTask as a coroutine. That coroutine takes the parsed cut scenes in
 * order: talk lines type out a message in one of two cast views and wait for a tap, effects run
 * until they report the end, and items are shown without waiting. Taps only set isTapScene, which
 * the running step reads and clears. The static PlayScene helpers close the player once the script
 * ends.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class SkitPlayer : MonoBehaviour 
{
    /// <summary>
    /// Passed to UIManager.BeginGroup so the skit panel is created under this group name.
    /// </summary>
    public static readonly string groupName = "sim_ui";

    /// <summary>
    /// Indexed by cast slot: slot 0 uses the left cast prefab and slot 1 the right one.
    /// </summary>
    private static readonly string[] castPathTable = 
    { 
        "Assets/Resources/Prefabs/Skit/skit_cast_left.prefab",
        "Assets/Resources/Prefabs/Skit/skit_cast_right.prefab"
    };

    /// <summary>
    /// Indexed by castSide, which flips on every speaker change, so alternating speakers sit at y
    /// -217 and y 10.
    /// </summary>
    private static readonly Vector3[] castPosTable = 
    {
        new Vector3(0f, -217f, 0f),
        new Vector3(0f, 10f, 0f),
    };

    private static readonly string effectPath = "Assets/Resources/Prefabs/Skit/Effects/";
    private static readonly string itemPath = "Assets/Resources/Prefabs/Skit/skit_item.prefab";

    /// <summary>
    /// A second finish callback that runs after the per-call one and is then cleared, so it fires
    /// for one scene only.
    /// </summary>
    public System.Action onFinish;

    private SkitView view;
    private SkitDataModel dataModel;
    private SkitItemView item;

    /// <summary>
    /// Set by every tap; each waiting step clears it before it waits, so only taps made during that
    /// step count.
    /// </summary>
    private bool isTapScene;
    private SkitCastView[] castList = new SkitCastView[2];
    /// <summary>
    /// Seconds between typed characters.
    /// </summary>
    private float waitTime = 0.05f;


    public float WaitTime {
        get { return waitTime; }
        set { waitTime = value; }
    }

    public SkitDataModel DataModel {
        set { this.dataModel = value; }
    }

    public static SkitPlayer PlayScene(string layer, int id)
    {
        return PlayScene(layer, id, PlayerContext.skit);
    }

    /// <summary>
    /// The player closes itself when the scene ends, and that happens at once if the id is not
    /// found.
    /// </summary>
    public static SkitPlayer PlayScene(string layer, int id, SSvSkit skit)
    {
        SkitPlayer player = Open(layer, skit);

        if (player != null) 
        {
            player.PlayScene(id, () => 
            {
                player.Close();                    
            });
        }

        return player;
    }

    public static SkitPlayer PlaySceneAt(string layer, int index)
    {
        return PlaySceneAt(layer, index, PlayerContext.skit);
    }

    public static SkitPlayer PlaySceneAt(string layer, int index, SSvSkit skit)
    {
        SkitPlayer player = Open(layer, skit);

        if (player != null) 
        {
            player.PlaySceneAt(index, () => 
            {
                player.Close();                    
            });
        }

        return player;
    }

    public static SkitPlayer Open(string layer)
    {
        return Open(layer, PlayerContext.skit);        
    }

    public static SkitPlayer Open(string layer, SSvSkit skit)
    {
        SkitPlayer player = null;

        // Everything instantiated between BeginGroup and EndGroup belongs to the skit group.
        UIManager.BeginGroup(groupName);

        string path = "Assets/Resources/Prefabs/Skit/skit.prefab";
        GameObject go = UIManager.InstantiatePanel(path, layer);
        SkitView view = go.GetComponent<SkitView>();
        // The player sits on the panel's own object, so the coroutines it starts are tied to that
        // object.
        player = view.gameObject.AddComponent<SkitPlayer>();
        player.Open(view, new SkitDataModel(skit));

        UIManager.EndGroup();

        return player;
    }

    private  void Open(SkitView view, SkitDataModel dataModel)
    {
        // While a skit is open the back key stays locked, except in the tutorial, where the lock
        // is left alone; Close undoes this the same way.
        if (!TutorialManager.IsTutorial) {
            StaticManager.BackKeyLock = true;
        }

        SingletonBase<SimMain>.Instance.HideAll();

        this.view = view;
        this.dataModel = dataModel;
        
        view.tapEvent.onClick += OnTapScreen;
    }

    public void Close() 
    {
        if (!TutorialManager.IsTutorial) {
            StaticManager.BackKeyLock = false;
        }

        if (SingletonBase<SimMain>.Instance != null) {
            SingletonBase<SimMain>.Instance.ShowAll();
        }

        if (view != null && view.gameObject != null) {
            UIManager.RemoveUIObject(view.gameObject);
        }

        // With dataModel cleared, a later PlayScene given a script calls onFinish at once instead
        // of playing.
        this.view = null;
        this.dataModel = null;
    }

    public void PlayScene(SSvSkitScript script, System.Action onFinish = null)
    {
        // Missing data or a missing script still reports completion, so callers waiting on
        // onFinish still get it.
        if (dataModel == null || script == null) {
            if (onFinish != null) {
                onFinish();
            }

            return;
        }

        view.Setup(script.title);

        StartCoroutine(PlaySceneTask(dataModel.GetScenario(script), onFinish));
    }

    public void PlayScene(int id, System.Action onFinish = null)
    {
        // dataModel must be set here; an unknown id gives a null script, which ends at once
        // through the check in the overload above.
        SSvSkitScript script = dataModel.GetScript(id);

        PlayScene(script, onFinish);
    }

    public void PlaySceneAt(int index, System.Action onFinish = null)
    {
        SSvSkitScript script = dataModel.GetScriptAt(index);

        PlayScene(script, onFinish);
    }

    public bool HasSkit(int scriptId) {
        SSvSkitScript script = dataModel.GetScript(scriptId);
        return script != null;
    }

    private IEnumerator PlaySceneTask(IEnumerable<SkitDataModel.CutScene> scenario, System.Action onFinish)
    {
        if (scenario != null) {
            int prevCharaId = 0;
            // The first pass over the talk lines picks the starting slot: 0 when only one speaker
            // talks, 1 as soon as a second speaker appears.
            int castPos = 0;

            // check cast position
            foreach (var cutScene in scenario) {
                if (cutScene.direction != SkitDataModel.Direction.Talk) {
                    continue;
                }

                // A speaker id of 0 counts as no previous speaker, so it never triggers a change.
                if (prevCharaId != 0 && cutScene.paramList[1] != prevCharaId) {
                    castPos = 1;
                    break;
                }

                prevCharaId = cutScene.paramList[1];
            }

            // Each speaker change flips slot and side together. With speakers 5, 5, 8, castPos
            // starts at 1, so 5 talks from slot 1 at side 0 (y -217) and then 8 from slot 0 at
            // side 1 (y 10).
            int castSide = 0;
            prevCharaId = 0;

            // The scenario is enumerated a second time here, which parses the script body again.
            foreach (var cutScene in scenario) {
                // Idle and End cuts match no case and are skipped, and the loop goes on past them.
                switch (cutScene.direction) {
                    case SkitDataModel.Direction.Talk:

                        // chage cast side
                        if (prevCharaId !=0 && cutScene.paramList[1] != prevCharaId) {
                            castSide = 1 - castSide;
                            castPos = 1 - castPos;

                            // A shown item is hidden whenever the speaker changes.
                            if (item != null) {
                                item.gameObject.SetActive(false);
                            }
                        }

                        prevCharaId = cutScene.paramList[1];

                        yield return StartCoroutine(DispatchTalk(castPos, castSide, cutScene));
                        break;

                    case SkitDataModel.Direction.Effect:
                        yield return StartCoroutine(DispatchEffect(cutScene));
                        break;

                    case SkitDataModel.Direction.Item:
                        // Items are not awaited, so the next line runs in the same frame.
                        DispatchItem(cutScene);
                        break;
                }
            }
        }

        // The per-call callback runs before the one stored in the field.
        if (onFinish != null) {
            onFinish();
        }

        if (this.onFinish != null) {
            this.onFinish();
            this.onFinish = null;
        }
    }

    private IEnumerator DispatchTalk(int castPos, int castSide, SkitDataModel.CutScene cutScene)
    {
        // The message id is the line's last word and the speaker id its second word, so "MSG 5
        // 120" gives speaker 5 and message 120.
        long mesgId = cutScene.extParam;
        var paramList = cutScene.paramList;

        SkitCastView cast = GetCast(castPos);
        cast.transform.localPosition = castPosTable[castSide];

        SSvNavigationCharaBaseData baseData = DataContext.GetNavigationCharaBaseData(paramList[1]);
        // Without base data the cast still shows, with the "default" picture and no name.
        if (baseData != null) {
            cast.Setup(paramList[1], baseData.cl_pic, baseData.name);
        } else {
            cast.Setup(paramList[1], "default", string.Empty);
        }

        // Only the current speaker keeps focus, and the other cast drops behind it.
        cast.SetFocus(true);
        foreach (var subCast in castList) {
            if (subCast != null && subCast != cast) {
                subCast.SetFocus(false);
            }
        }

        cast.Message = string.Empty;

        SSvSkitMessage message = dataModel.GetMessage(mesgId);
        if (message != null && !string.IsNullOrEmpty(message.body)) {
            // Typing starts with the flag cleared, so a tap made earlier does not skip this
            // message.
            isTapScene = false;

            string line = SystemFunction.ParseNewLine(message.body);
            StringBuilder builder = new StringBuilder(line.Length);

            int i = 0, len = line.Length;
            while (i < len) {
                // A tap during typing ends the loop, and the full line is shown after it.
                if (isTapScene) {
                    break;
                }
                // Markup is copied whole and without delay, either a three-character "[-]" or
                // eight characters from a '[' whose eighth is ']', so it is not shown half-typed.
                if (line[i] == '[') 
                {
                    if (i + 2 < len && line[i+1] == '-' && line[i+2] == ']') {
                        builder.Append(line, i, 3);
                        i += 3;
                        continue;
                    }

                    if (i + 7 < len && line[i+7] == ']') {
                        builder.Append(line, i, 8);
                        i += 8;
                        continue;
                    }
                }

                builder.Append(line[i]);
                i++;
                cast.Message = builder.ToString();
                yield return new WaitForSeconds(waitTime);
            }
            cast.Message = line;
        }

        // Once the text is complete a new tap is needed, so the first tap finishes the typing and
        // the second moves on; with no message the label stays empty and a single tap advances.
        isTapScene = false;

        while (!isTapScene) {
            yield return null;
        }
    }

    private SkitCastView GetCast(int pos)
    {
        SkitCastView cast = null;

        // Each slot is created on first use under the view's container and reused after that; a
        // slot past the table gives null.
        if (pos < castList.Length) {
            cast = castList[pos];
            if (cast == null) {
                cast = ObjectUtils.Instantiate<SkitCastView>(castPathTable[pos], view.Container);
                castList[pos] = cast;
            }
        }

        return cast;
    }

    private IEnumerator DispatchEffect(SkitDataModel.CutScene cutScene)
    {
        int[] paramList = cutScene.paramList;        
        // A numeric second word names the prefab by number, and any other word is used as it is:
        // "EFFECT 12" loads 12.prefab.
        string fileName = (paramList[1] < 0)? cutScene.strList[1] : paramList[1].ToString();
        string path = string.Format("{0}{1}.prefab", effectPath, fileName);
        SkitEffectView effect = ObjectUtils.Instantiate<SkitEffectView>(path, view.Container);

        isTapScene = false;

        // If the prefab does not load, the step ends at once.
        if (effect != null) {
            // Each tap is handed to the effect to handle, and the step ends only when the effect
            // sets IsEnd.
            while (!effect.IsEnd) {
                if (isTapScene) {
                    isTapScene = false;
                    effect.OnTapScreen();
                }

                yield return null;
            }

            GameObject.Destroy(effect.gameObject);
        }
    }

    private void DispatchItem(SkitDataModel.CutScene cutScene)
    {
        int[] paramList = cutScene.paramList;

        // One item view is created on first use and reused for every later item line.
        if (item == null) {
            item = ObjectUtils.Instantiate<SkitItemView>(itemPath, view.Container);            
        }

        bool visible = true;

        // The third word sets placement: 0 and 4 hide the item, 1, 2, 3 and 6 set world positions,
        // and 5 sets a local offset. A missing third word stays 0 and so hides the item, while a
        // non-numeric one (-1) keeps the last position and shows it.
        switch (paramList[2]) {
            case 0:  // end
            case 4:  // leave
                visible = false;
                break;

            case 2: // center
                item.transform.position = Vector3.zero;
                break;

            case 1: // left
                item.transform.position = new Vector3(-0.5f, 0, 0);
                break;

            case 3: // right
                item.transform.position = new Vector3(0.5f, 0, 0);
                break;

            case 5: // top
                item.transform.localPosition = new Vector3(0, 74, 0);
                break;

            case 6: // bottom
                item.transform.position = new Vector3(0, -0.5f, 0);
                break;

        }

        // The texture is loaded even when the item is being hidden.
        if (paramList[1] < 0) {
            item.Setup(cutScene.strList[1]);
        } else {
            item.Setup(paramList[1]);
        }
        item.gameObject.SetActive(visible);
    }

    /// <summary>
    /// Registered on the view's tap listener in Open.
    /// </summary>
    private void OnTapScreen(GameObject go)
    {
        isTapScene = true;
    }
}
