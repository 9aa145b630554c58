/*
 * Owns the single tab container shown on the map UI, creating it under this object on the first
 * Init and reusing it afterwards. Every mask and badge call is forwarded to that container and
 * does nothing before Init has created it.
 */
using UnityEngine;

public class QuestTreeMapTabRoot : SingletonBase<QuestTreeMapTabRoot> {
    [SerializeField]
    private QuestTreeMapTabContainer threeTabContainer;						//タブが３つの時のコンテナ	

    [SerializeField]
    private QuestTreeMapTabContainer fourTabContainer;						//タブが４つの時のコンテナ	

    private QuestTreeMapTabContainer currentTabContainer;	//現在のタブコンテナ	
    private bool isFirstShow;

    #region property
    public bool IsHide {
        set {
            if (currentTabContainer != null) {
                // IsHide true deactivates the container object and false reactivates it; before
                // Init nothing happens.
                currentTabContainer.gameObject.SetActive(!value);
            }
        }
    }

    public bool IsFirstShow {
        get { return isFirstShow; }
        set { isFirstShow = value; }
    }
    #endregion
    protected override void OnSingletonAwake() {
        isFirstShow = true;		// 一度でもタブを生成したらfalseにする 
    }

    public void Init( QuestTreeMapGenre.QuestGenreType pressedGenreType, System.Action<QuestTreeMapGenre.QuestGenreType> onPressed) {
        if (currentTabContainer == null ) {
            currentTabContainer = QuestTreeMapTabContainer.Create( this.transform );
            // SetActive(true) only sets the object's own flag; the container stays hidden if a
            // parent is inactive.
            if (!currentTabContainer.gameObject.activeInHierarchy) {
                currentTabContainer.gameObject.SetActive(true);
            }
        }

        currentTabContainer.Init( pressedGenreType, onPressed );
    }

    public void UpdateAllBadgeNum(QuestTreeMapStage stage) {
        if (currentTabContainer != null) {
            currentTabContainer.UpdateAllBadgeNum(stage);
        }
    }

    public void Mask(QuestTreeMapGenre.QuestGenreType genreType) {
        SetMask(genreType, true);
    }

    public void Unmask(QuestTreeMapGenre.QuestGenreType genreType) {
        SetMask(genreType, false);
    }

    /// <summary>
    /// Order matters: masking everything first and then unmasking leaves only genreType usable.
    /// </summary>
    public void MaskAllWithout(QuestTreeMapGenre.QuestGenreType genreType) {
        MaskAll();
        Unmask(genreType);
    }

    public void MaskAll() {
        // This covers every value of the genre enum, including any genre whose tab the container
        // lacks, which the container's SetMask then ignores.
        foreach (QuestTreeMapGenre.QuestGenreType genreType in System.Enum.GetValues(typeof(QuestTreeMapGenre.QuestGenreType))) {
            SetMask(genreType, true);
        }
    }

    public void UnmaskAll() {
        foreach (QuestTreeMapGenre.QuestGenreType genreType in System.Enum.GetValues(typeof(QuestTreeMapGenre.QuestGenreType))) {
            SetMask(genreType, false);
        }
    }

    private void SetMask(QuestTreeMapGenre.QuestGenreType genreType, bool isMask) {
        if (currentTabContainer != null) {
            currentTabContainer.SetMask(genreType, isMask);
        }
    }

}
