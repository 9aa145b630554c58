/// <summary>
/// Extends ScrollPageView with helpers that read and write a tab's caption through the first
/// UILabel found under a checkbox, and with two Setup overloads that bind the page's scroll bar to
/// either an NGUIScrollPanel or a scroll camera, clearing the other so only one scroll source is
/// set.
/// </summary>
public class ColosseumScrollPageBaseView : ScrollPageView
{
    protected string GetTabName(UICheckbox tab)
    {
        // GetComponentInChildren searches the tab and its children and returns the first label;
        // with none found the caption reads null and writes are dropped.
        UILabel label = tab.GetComponentInChildren<UILabel>();
        return (label != null) ? label.text : null;
    }

    protected void SetTabName(UICheckbox tab, string name)
    {
        UILabel label = tab.GetComponentInChildren<UILabel>();
        if (label != null)
            label.text = name;
    }

    public void Setup(NGUIScrollPanel scrollPanel, int start)
    {
        this.scrollPanel = scrollPanel;
        scrollPanel.ScrollBar = scrollBar;
        this.scrollCamera = null;
    }

    public void Setup(AuxRoot2d aux, NGUIScrollCamera scrollCamera, int start)
    {
        // The page's own corner positions become the viewport bounds of the 2D root before the
        // camera is bound.
        aux.viewport.topLeft = topLeft;
        aux.viewport.bottomRight = bottomRight;
        this.scrollCamera = scrollCamera;
        scrollCamera.ScrollBar = scrollBar;
        this.scrollPanel = null;
    }
}
