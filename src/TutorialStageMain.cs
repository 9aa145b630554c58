/// <summary>
/// On awake, shows the action-start panel in its own UI group and plays sound effect 125. On
/// destroy, stops the sound and clears that group.
/// </summary>
public class TutorialStageMain : SingletonBase<TutorialStageMain>
{
	protected override void OnSingletonAwake()
	{
		UIManager.BeginGroup("tutorial_action_start");
		UIManager.Instantiate("Assets/Resources/Prefabs/Tutorial/action_start.prefab", "ui");
		SeManager.PlaySE(125);
		UIManager.EndGroup();
	}

	protected override void OnSingletonDestroy()
	{
		SeManager.StopSE();
		UIManager.ClearGroup("tutorial_action_start");
	}
}
