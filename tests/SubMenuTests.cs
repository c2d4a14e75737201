/*
 * Clicks the sub-menu button twice on a new scene, expecting the sub-menu shown and then hidden.
 */
using Xunit;

public class SubMenuTests
{
    [Fact]
    public void ClicksOpenThenCloseTheSubMenu()
    {
        var scene = new MenuScene();
        scene.Click("btn_SubMenu");
        Assert.True(scene.subMenu.activeSelf);
        scene.Click("btn_SubMenu");
        Assert.False(scene.subMenu.activeSelf);
        // Across both clicks the scene's audio must have played just two clips, each named click,
        // in that order.
        Assert.Equal(new[] { "click", "click" }, scene.audio.played.ConvertAll(clip => clip.name));
    }
}
