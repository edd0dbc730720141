/*
 * Drives UIManager through the panel scripts in tests/data. It covers opening panels, binding data
 * to their Lua instance, sorting orders, hiding and showing, sub-panels, and the rules in
 * Defines/PanelRules. The fixture collects Error-level log messages so a test can wait for a
 * particular one, and Dispose unhooks the listener. Panels.Field reads a field of a module's Lua
 * Instance, which the test scripts fill in from their callbacks.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PanelTests : System.IDisposable
{
    readonly UIManager ui;
    readonly List<string> errors = new List<string>();

    public PanelTests()
    {
        GameHost.Boot();
        ui = Singleton<UIManager>.Instance;
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string condition, string stackTrace, LogType type)
    {
        // The list is locked both when a message is added here and when the wait below reads it.
        if (type == LogType.Error) lock (errors) errors.Add(condition);
    }

    public void Dispose() { Application.logMessageReceived -= OnLog; }

    [Fact]
    public void ShowPanelLoadsBindsAndOrdersIt()
    {
        int before = ui.sortingOrder;
        var panel = Panels.Open("BagPanel", "bag data");
        Assert.NotNull(panel);
        Assert.Same(ui.root, panel.transform.parent);
        Assert.True(ui.IsShow("BagPanel"));
        Assert.Equal("bag data", Panels.Field("BagPanel", "data"));
        // A newly shown panel is placed 5 orders above the manager's current sortingOrder, and its
        // Canvas carries the same order.
        Assert.Equal(before + 5, panel.sortingOrder);
        Assert.Equal(panel.sortingOrder, panel.GetComponent<Canvas>().sortingOrder);
        GameHost.Frames(2);
        // Two frames must have called the panel's update at least twice.
        Assert.True((long)Panels.Field("BagPanel", "updates") >= 2);

        Assert.Same(panel, ui.HidePanel("BagPanel"));
        Assert.False(ui.IsShow("BagPanel"));
        Assert.False(panel.gameObject.activeSelf);
        // Showing a hidden panel returns the same instance instead of loading a new one, and the
        // script counts two shows.
        Assert.Same(panel, ui.ShowPanel("BagPanel", "again"));
        Assert.True(ui.IsShow("BagPanel"));
        Assert.Equal(2L, Panels.Field("BagPanel", "shown"));

        ui.ResetAllPanel();
        Assert.Equal(true, Panels.Field("BagPanel", "reset"));
        ui.HideAllPanel();
        Assert.False(ui.IsShow("BagPanel"));
        // Setting block activates the "Block" object under the UI root.
        ui.block = true;
        Assert.True(ui.root.Find("Block").gameObject.activeSelf);
        ui.block = false;
    }

    [Fact]
    public void SubPanelsLoadBindWithParentDataAndOrderAndAreReleased()
    {
        var bag = Panels.Open("BagPanel");
        // The sub-panel loads over later frames, so the test waits until GetSubPanel finds it.
        bag.ShowSubpanel("BagPanel_Item", "item data");
        Assert.True(GameHost.Frames(() => bag.GetSubPanel("BagPanel_Item") != null));
        var item = bag.GetSubPanel("BagPanel_Item");
        Assert.Same(bag.transform, item.transform.parent);
        Assert.True(bag.IsShow("BagPanel_Item"));
        Assert.Equal("item data", Panels.Field("BagPanel_Item", "data"));
        Assert.Equal(true, GameHost.Lua("local p = require('BagPanel_Item').Instance return p.parent == require('BagPanel').Instance")[0]);
        // A sub-panel sits one order above its parent.
        Assert.Equal(bag.sortingOrder + 1, item.sortingOrder);

        bag.UpdateSubpanel("BagPanel_Item", "updated");
        Assert.Equal("updated", Panels.Field("BagPanel_Item", "data"));
        bag.HideSubpanel("BagPanel_Item");
        Assert.False(bag.IsShow("BagPanel_Item"));
        bag.ShowSubpanel("BagPanel_Item", "shown again");
        Assert.True(bag.IsShow("BagPanel_Item"));
        bag.HideAllSubpanel();
        Assert.False(bag.IsShow("BagPanel_Item"));

        var oldModule = (XLua.LuaTable)GameHost.Lua("return require('BagPanel_Item')")[0];
        // Destroying sub-panels removes the panel, unloads its module from package.loaded and lets
        // the old module mark itself destroyed. Showing it again loads a fresh module, whose
        // Instance is the new luaThis.
        bag.DestroyAllSubpanel();
        Assert.Null(bag.GetSubPanel("BagPanel_Item"));
        Assert.Equal(false, GameHost.Lua("return package.loaded['BagPanel_Item'] ~= nil")[0]);
        Assert.True(oldModule.Get<bool>("destroyed"));

        bag.ShowSubpanel("BagPanel_Item", "fresh");
        Assert.Equal(true, GameHost.Lua("return CS.UIManager.Instance:GetPanel('BagPanel'):GetSubPanel('BagPanel_Item').luaThis == require('BagPanel_Item').Instance")[0]);
        Assert.Equal("fresh", Panels.Field("BagPanel_Item", "data"));
    }

    [Fact]
    public void RulesDecideOpeningOrderAndDestruction()
    {
        // The part before "-" or "_" picks the folder. A plain name is both the folder and the
        // file.
        Assert.Equal("UI/Shop/Shop-Buy.prefab", ui.GetPanelPath("Shop-Buy"));
        Assert.Equal("UI/Shop/Shop_Item.prefab", ui.GetPanelPath("Shop_Item"));
        Assert.Equal("UI/Shop/Shop.prefab", ui.GetPanelPath("Shop"));

        // Under a locked rule, ShowPanel returns null and nothing loads, even after ten frames.
        Panels.SetRule("MailPanel", "{ locked = true }");
        Assert.Null(ui.ShowPanel("MailPanel"));
        GameHost.Frames(10);
        Assert.Null(ui.GetPanel("MailPanel"));

        Panels.SetRule("OrderPanel", "{ order = 300, keep = true }");
        // Under the keep rule, showing twice leaves a single instance in _allpanels. The order
        // rule fixes sortingOrder at 300 instead of the usual offset.
        ui.ShowPanel("OrderPanel");
        var order = Panels.Open("OrderPanel");
        GameHost.Frames(5);
        Assert.Single(ui._allpanels, p => p != null && p.name == "OrderPanel");
        Assert.Equal(300, order.sortingOrder);
        Assert.Equal("OrderPanel", ui.GetLastPanelName(null));
        // A kept panel survives DestroyPanel unless force is true. The script's destroyed flag is
        // checked after a frame.
        Assert.False(ui.DestroyPanel("OrderPanel"));
        Assert.True(ui.DestroyPanel("OrderPanel", true));
        Assert.Null(ui.GetPanel("OrderPanel"));
        GameHost.Frames(1);
        Assert.Equal(true, GameHost.Lua("return require('OrderPanel').destroyed")[0]);

        // Showing a sub-panel name while its parent MailPanel is closed logs an error that names
        // both panels and creates nothing.
        ui.ShowPanel("MailPanel_Note");
        Assert.True(GameHost.Frames(() => { lock (errors) return errors.Contains("打开MailPanel_Note之前, 需先打开父面板MailPanel"); }));
        Assert.Null(ui.root.Find("MailPanel_Note"));

        // With the rules disposed, MailPanel opens and is destroyed normally. After Init,
        // ShowPanel on it returns null again.
        PanelRules.Dispose();
        Assert.NotNull(Panels.Open("MailPanel"));
        Assert.True(ui.DestroyPanel("MailPanel"));
        PanelRules.Init();
        Assert.Null(ui.ShowPanel("MailPanel"));
    }
}
