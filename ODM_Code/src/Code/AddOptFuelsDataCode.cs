/*
 * Takes an ArcMap document's focus map and active view, sets the map to the Albers projection from
 * rUtils, and builds folder paths under the configured analysis area.
 */
using System.Windows.Forms;

namespace ODM_Code.Code {
    public class AddOptFuelsDataCode {
        ESRI.ArcGIS.Carto.IMap map;
        ESRI.ArcGIS.Carto.IActiveView view;
        bool preSelectBool;

        rUtils ru;

        /// <summary>
        /// Both paths are read from settings when each instance is created, and inputPath is the
        /// input subfolder of dbfPath.
        /// </summary>
        string dbfPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea");
        string inputPath = "C:\\magfire\\" + ConfigSettings.ReadSetting("analysisArea") + "\\input";

        public AddOptFuelsDataCode(ESRI.ArcGIS.ArcMapUI.IMxDocument pMxDoc) {
            ru = new rUtils();
            map = pMxDoc.FocusMap;
            view = pMxDoc.ActiveView;

            //Set map projection
            map.SpatialReference = ru.GetAlbersProjection();

            preSelectBool = true;
        }

        public AddOptFuelsDataCode(ESRI.ArcGIS.ArcMapUI.IMxDocument pMxDoc, string preSelectAlternative) {
            ru = new rUtils();
            map = pMxDoc.FocusMap;
            view = pMxDoc.ActiveView;

            //Set map projection
            map.SpatialReference = ru.GetAlbersProjection();

            preSelectBool = true;
        }
    }
}
