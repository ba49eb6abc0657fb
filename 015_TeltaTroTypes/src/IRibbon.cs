/*
 * Exposes the ribbon's tab collections under MapBasic aliases, shows or hides the backstage, and
 * saves or restores ribbon state by identifier and path.
 */
namespace TeltaTro.Types
{
  public interface IRibbon : IControl
  {
    [MapBasicAlias("TabsColl")]
    IRibbonTabCollection Tabs { get; }
    [MapBasicAlias("CntxtTabGrpsColl")]
    IRibbonContextualTabGroupCollection ContextualTabGroups { get; }

    void ShowBackStage();

    void HideBackStage();

    void LoadRibbonState(string identifier, string path);

    void SaveRibbonState(string identifier, string path);

    void SetActiveTab(string tabName);
  }
}
