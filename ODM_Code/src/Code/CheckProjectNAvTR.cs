/*
 * Compares result rasters of two alternatives over the same treatment grid and reports a paired
 * t-test for each. The constructor stores both results folders, the treatment grid path and four
 * raster base names. The setters supply each side's fire, period and iteration and the treatment
 * shapefile, all of which RunPairedTTest uses to build paths. RunPairedTTest reads the treated
 * cutting units from the first alternative's Out_Int_RP file and flags matching grid cells. It
 * then remaps the grid to VALUECAT from the shapefile. For each raster it masks cells valid on
 * both sides, sums and averages each side through DoCompare, and opens a report.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.GeoAnalyst;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesFile;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Carto;
using Microsoft.Win32;
using System.IO;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.Geometry;
using esriUtil;
using ESRI.ArcGIS.DataSourcesRaster;


namespace ODM_Code.Code
{
    public class CheckProjectNAvTR
    {
        /// <summary>
        /// Results folder of the first alternative; the Out_Int_RP file for iter1 is also read from
        /// here.
        /// </summary>
        private String pathToAlternative1Results;
        private String fire1;
        private String period1;
        private String iter1;

        private String pathToAlternative2Results;
        private String fire2;
        private String period2;
        private String iter2;

        /// <summary>
        /// Base names of the rasters compared; each becomes one key of the dictionary
        /// RunPairedTTest returns.
        /// </summary>
        private List<String> rastersToCompare;
        private List<Boolean> useList;
        private String treatgridPath;
        private String treatshapePath;

        private Boolean useTreatedOnly;

        /// <summary>
        /// Only paths and raster names are set here; the setters must also be called before
        /// RunPairedTTest, because file names are built from their values.
        /// </summary>
        public CheckProjectNAvTR(String pathToAlternative1, String pathToAlternative2, String pathToTreatgrid)
        {
            this.pathToAlternative1Results = pathToAlternative1;
            this.pathToAlternative2Results = pathToAlternative2;
            treatgridPath = pathToTreatgrid;

            rastersToCompare = new List<string>();
            rastersToCompare.Add("arrivaltime");
            rastersToCompare.Add("nodeflamelength");
            rastersToCompare.Add("objvalues");
            rastersToCompare.Add("burnprobability");

           

        }
        public void setFire1(String fire1)
        {
            this.fire1 = fire1;
        }
        public void setPeriod1(String period1)
        {
            this.period1 = period1;
        }
        public void setIter1(String iter1)
        {
            this.iter1 = iter1;
        }
        public void setFire2(String fire2)
        {
            this.fire2 = fire2;
        }
        public void setPeriod2(String period2)
        {
            this.period2 = period2;
        }
        public void setIter2(String iter2)
        {
            this.iter2 = iter2;
        }
        public void setUseTreated(Boolean use) 
        {
            
            useTreatedOnly = use;
        }

        public void setTreatShapePath(String treatshapePath)
        {
            this.treatshapePath = treatshapePath;
        }
        
        /// <summary>
        /// Returns the cutting-unit IDs, as text, of rows whose fourth column is not 0. The first
        /// line is skipped as a header.
        /// </summary>
        private List<String> ParseCuttingUnits(String pathToOutIntFile)
        {
            StreamReader sr = new StreamReader(pathToOutIntFile);
            sr.ReadLine();
            List<String> sol = new List<string>();
            String[] split;
            String line = "==========";
            String cuttingUnit, bin;
            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
                // A line shorter than two characters, such as a blank one, ends the read, so rows
                // after it are ignored.
                if (line.Length < 2)
                    break;
                split = line.Split('\t');
                cuttingUnit = split[0];
                bin = split[3];
                // The bin is compared as text, so only exactly 0 excludes a unit and 0.0 would be
                // kept; e.g. the row 12, a, b, 2 adds 12. A row with fewer than four tab-separated
                // fields throws.
                if (!bin.Equals("0"))
                {
                    sol.Add(cuttingUnit);
                }
            }
            sr.Close();
            return sol;
        }
        /// <summary>
        /// Flags each treatment-grid cell, in row order, as used when its text equals a cutting
        /// unit parsed from the first alternative's Out_Int_RP file.
        /// </summary>
        private void createUseGrid(String pathToTreatgrid)
        {
            List<String> cuttingUnits;
            cuttingUnits = this.ParseCuttingUnits(this.pathToAlternative1Results + "\\Out_Int_RP_" + this.iter1 + ".txt");
            StreamReader sr = new StreamReader(pathToTreatgrid);
            String[] split;
            String line = "";

            // Skips the first six lines, which this reader treats as header lines before the cell
            // rows.
            for (int i = 1; i < 7; i++)
            {

                line = sr.ReadLine();
            }
            Boolean isUsed;
            List<Boolean> useList = new List<bool>();
            while (!sr.EndOfStream)
            {
                line = sr.ReadLine();
                // Each space-separated token adds one entry; consecutive spaces produce empty
                // tokens, which add false entries.
                split = line.Split(' ');
                for (int j = 0; j < split.Length; j++)
                {
                    isUsed = false;
                    for (int i = 0; i < cuttingUnits.Count; i++)
                    {
                        if (split[j].Equals(cuttingUnits[i]))
                        {
                            isUsed = true;
                            break;
                        }
                    }
                    useList.Add(isUsed);
                }
            }
            sr.Close();

            this.useList = useList;
            
        }
        public Dictionary<String, double[]> RunPairedTTest()
        {
            Dictionary<String, double[]> statDict = new Dictionary<string, double[]>();
            rasterUtil ru = new rasterUtil();


            // Needs iter1 and the first results folder already set, because the Out_Int_RP file
            // name is built from them.
            createUseGrid(this.treatgridPath);

            ESRI.ArcGIS.Geodatabase.IRaster remappedTreatCats = this.RemapTreatgridToValuecat(ref ru);

            String path1, path2;
            ESRI.ArcGIS.Geodatabase.IRaster rs1, rs2;
            ESRI.ArcGIS.DataSourcesRaster.IFunctionRasterDataset rs1NoNull, rs2NoNull, identityWithUse;
            double sum1, avg1, sum2, avg2;
               
            double treatedArea;
            double[] meanDiff;

            ESRI.ArcGIS.Geodatabase.IRaster compositeRaster;
            esriUtil.Statistics.dataPrepPairedTTest pairedTTest;
            foreach (String map in rastersToCompare)
            {
                // With map arrivaltime, iter 3, fire 1 and period 2 this is
                // <results>\gis\arrivaltime3_1_2.tif.
                path1 = this.pathToAlternative1Results + "\\gis\\" + map + this.iter1 + "_" + this.fire1 + "_" + this.period1 + ".tif";
                path2 = this.pathToAlternative2Results + "\\gis\\" + map + this.iter2 + "_" + this.fire2 + "_" + this.period2 + ".tif";

                rs1 = ru.returnRaster(path1);
                rs2 = ru.returnRaster(path2);

                // Null cells become -9999 and the greater-than test turns the raster into a mask,
                // 1 where the value exceeds -9999 and 0 elsewhere.
                rs1NoNull = ru.setnullToValueFunction(rs1, -9999);
                rs1NoNull = ru.calcGreaterFunction(rs1NoNull, -9999);
                rs2NoNull = ru.setnullToValueFunction(rs2, -9999);
                rs2NoNull = ru.calcGreaterFunction(rs2NoNull, -9999);

                // The VALUECAT raster is multiplied by both masks and zeros set to null, so only
                // cells valid on both sides with a nonzero category remain.
                identityWithUse = ru.createIdentityRaster(remappedTreatCats);
                identityWithUse = ru.calcArithmaticFunction(identityWithUse, rs1NoNull, ESRI.ArcGIS.DataSourcesRaster.esriRasterArithmeticOperation.esriRasterArithmeticMultiply, ESRI.ArcGIS.Geodatabase.rstPixelType.PT_FLOAT);
                identityWithUse = ru.calcArithmaticFunction(identityWithUse, rs2NoNull, ESRI.ArcGIS.DataSourcesRaster.esriRasterArithmeticOperation.esriRasterArithmeticMultiply, ESRI.ArcGIS.Geodatabase.rstPixelType.PT_FLOAT);
                identityWithUse = ru.setNullValue(identityWithUse, 0);

                treatedArea = 0;
            
                // Sums and averages cover the non-NoData cells of each full raster.
                this.DoCompare(rs1, out sum1, out avg1, out treatedArea);
                this.DoCompare(rs2, out sum2, out avg2, out treatedArea);
                

 
                // Index 0 is the difference of sums and index 1 the difference of averages, first
                // alternative minus second, e.g. averages 5.0 and 3.5 give 1.5; index 2 holds the
                // count from the second DoCompare call.
                meanDiff = new double[3];
                meanDiff[0] = sum1 - sum2;
                meanDiff[1] = avg1 - avg2;
                meanDiff[2] = treatedArea;
                statDict.Add(map, meanDiff);

                // The two rasters form a two-band composite that the t-test pairs cell by cell
                // against the masked category raster; its report form is retitled and resized for
                // this map.
                compositeRaster = ru.createRaster(ru.compositeBandFunction(new ESRI.ArcGIS.Geodatabase.IRaster[] { rs1, rs2 }));
                pairedTTest = new esriUtil.Statistics.dataPrepPairedTTest(ru.createRaster(identityWithUse), compositeRaster);
                pairedTTest.getReport();
                pairedTTest.ReportForm.Text += " for " + map;
                pairedTTest.ReportForm.Width = 800;
                pairedTTest.ReportForm.Height = 300;
                pairedTTest.ReportForm.Refresh();



            }
            return statDict;
        }
        /// <summary>
        /// Walks every pixel block of the first band and adds each value that differs from NoData.
        /// Only PT_FLOAT and PT_DOUBLE pixels are read; other types leave count at 0. E.g. values
        /// 2, 4 and NoData give sum 6, count 2 and avg 3.
        /// </summary>
        private void DoCompare(ESRI.ArcGIS.Geodatabase.IRaster ras, out double sum, out double avg, out double count)
        {
            sum = 0;
            avg = 0;
            count = 0;
            ESRI.ArcGIS.Geodatabase.IPnt pnt = new ESRI.ArcGIS.Geodatabase.PntClass();

            ESRI.ArcGIS.Geodatabase.IRasterCursor cursor;
            cursor = ((ESRI.ArcGIS.DataSourcesRaster.IRaster2)ras).CreateCursorEx(pnt);
            ESRI.ArcGIS.DataSourcesRaster.IPixelBlock3 pb = null;
            int w = 0;
            int h = 0;
            Array vals = null;
            double val = 0;
            double NoDataValue;
            // The NoData value is read from the first element of the array, matching band 0 read
            // below.
            NoDataValue = Convert.ToDouble(((Array)((ESRI.ArcGIS.DataSourcesRaster.IRasterProps)ras).NoDataValue).GetValue(0));

            do
            {
                // The do-while reads the block the cursor starts on before Next moves to the
                // following one.
                pb = (ESRI.ArcGIS.DataSourcesRaster.IPixelBlock3)cursor.PixelBlock;
                w = pb.Width;
                h = pb.Height;
                vals = (Array)pb.get_PixelData(0);
                for (int y = 0; y < h; y++)
                {
                    for (int x = 0; x < w; x++)
                    {

                        if (((ESRI.ArcGIS.DataSourcesRaster.IRasterProps)ras).PixelType == ESRI.ArcGIS.Geodatabase.rstPixelType.PT_FLOAT)
                        {
                            val = (float)vals.GetValue(x, y);

                            // Both sides are compared as float, so a NoData value stored as double
                            // still matches float pixels.
                            if (val != (float)NoDataValue)
                            {
                                sum += val;
                                count++;
                            }
                           
                        }
                        else if (((ESRI.ArcGIS.DataSourcesRaster.IRasterProps)ras).PixelType == ESRI.ArcGIS.Geodatabase.rstPixelType.PT_DOUBLE)
                        {
                            val = (double)vals.GetValue(x, y);

                            if (val != NoDataValue)
                            {
                                sum += val;
                                count++;
                            }
                        }
                        val = 0;
                    }
                }

            } while (cursor.Next());

            // When no pixel was counted this is 0/0, which gives NaN.
            avg = sum / count;
        }
        /// <summary>
        /// Produces a raster where each cutting-unit cell value is replaced by that unit's VALUECAT
        /// from the shapefile.
        /// </summary>
        private ESRI.ArcGIS.Geodatabase.IRaster RemapTreatgridToValuecat(ref rasterUtil ru)
        {
            
            ESRI.ArcGIS.Geodatabase.IRaster treatgrid = ru.returnRaster(this.treatgridPath);
            ESRI.ArcGIS.DataSourcesRaster.IRemapFilter remapFilter = this.CreateValuecatFilter();
            ESRI.ArcGIS.Geodatabase.IRaster remapValuecat = ru.createRaster(ru.calcRemapFunction(treatgrid, remapFilter));
            return remapValuecat;
        }
        private ESRI.ArcGIS.DataSourcesRaster.IRemapFilter CreateValuecatFilter()
        {
            geoDatabaseUtility gdbu = new geoDatabaseUtility();
            ESRI.ArcGIS.Geodatabase.IFeatureClass valTreats = gdbu.returnFeatureClass(this.treatshapePath);
            ESRI.ArcGIS.Geodatabase.ITable attrTable = (ESRI.ArcGIS.Geodatabase.ITable)valTreats;
            ESRI.ArcGIS.Geodatabase.ICursor rowCursor = attrTable.Search(null, false);
            ESRI.ArcGIS.Geodatabase.IFields fields = rowCursor.Fields;
            Int32 FIELD_INDEX_VCAT = fields.FindField("VALUECAT");
            Int32 FIELD_INDEX_CUT = fields.FindField("NCUT_UN_ID");
            // The cutting-unit ID is read from NCUT_UN_ID, or from NCUT_UNIT when the first field
            // is absent.
            if (FIELD_INDEX_CUT == -1)
            {
                FIELD_INDEX_CUT = fields.FindField("NCUT_UNIT");
            }

            ESRI.ArcGIS.DataSourcesRaster.IRemapFilter remapFilter;
            remapFilter = new ESRI.ArcGIS.DataSourcesRaster.RemapFilterClass();

            ESRI.ArcGIS.Geodatabase.IRow row = rowCursor.NextRow();
            double tempCut, tempCat;
            while (row != null)
            {

                tempCut = Convert.ToDouble(row.get_Value(FIELD_INDEX_CUT));
                tempCat = Convert.ToDouble(row.get_Value(FIELD_INDEX_VCAT));
                // A row with cut 7 and VALUECAT 3 maps the range from 7 to 8 to 3, one class per
                // shapefile row.
                remapFilter.AddClass(tempCut, tempCut + 1, tempCat);
                row = rowCursor.NextRow();
            }

            return remapFilter;
        }

        



    }
}
