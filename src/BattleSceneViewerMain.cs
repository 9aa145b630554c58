/*
 * Variant of BattleSceneMain whose battle report is parsed from the log text held by a
 * BattleSceneViewerConfig found in the scene. Parsing is drained synchronously, as in the config.
 */
using System.Collections.Generic;
using BattleSceneScript;

public class BattleSceneViewerMain : BattleSceneMain
{
    protected override ReportBattleDetailResponse GetReportBattleDetailResponse()
    {
        ReportBattleDetailResponse allresp = new ReportBattleDetailResponse();
        
        // 戦闘記録文字列を取得
        BattleSceneViewerConfig viewerConfig = getViewerConfig();
        // With no config in the scene, the response is returned empty and unparsed.
        if (viewerConfig != null)
        {
            ServerSimpleJSON json = new ServerSimpleJSON(viewerConfig.BattleLogJsonText, true);
            Dictionary<string, object> dic = json.parse();
            System.Collections.IEnumerator ie = allresp.ParseResponse(dic);
            // Runs the parse iterator to its end so allresp is complete before it is returned.
            while (ie.MoveNext()) {}
        }
        
        return allresp;
    }
    
    private BattleSceneViewerConfig getViewerConfig()
    {
        return FindObjectOfType(typeof(BattleSceneViewerConfig)) as BattleSceneViewerConfig;
    }
}
