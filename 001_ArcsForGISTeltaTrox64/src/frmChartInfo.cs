/*
 * Shows metadata for a list of chart ids as a paged Field/Value grid, one page per chart. On load,
 * the form reads Configuration.xml from the application folder to build the web service address
 * and settings. It then queries the metadata table once per chart id and turns each JSON result
 * into a two-column DataTable. The Back and Next handlers move the shared index firstPos through
 * those tables, swap the grid's data source, enable or disable the buttons and update the "id /
 * total" label.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Newtonsoft.Json.Linq;
using System.Xml;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

using ArcsForGISTeltaTrox64.ARCSDALLayer;
namespace ArcsForGISTeltaTrox64
{
    public class frmChartInfo : Form
    {
        /// <summary>
        /// One table per chart whose query returned non-null JSON, in the same order as chartsdata;
        /// firstPos indexes into it.
        /// </summary>
        public List<DataTable> dtChartList;
        string lastColumnName;
        /// <summary>
        /// Chart ids passed in by the caller; used both to build the queries and to label the
        /// current page.
        /// </summary>
        public List<string> chartsdata;
        private DataGridView dgchartinfo;
        private Button btnback;
        private Button btnnext;
        private Label label1;
        ARCSDALService arcsDALService = null;
        string serviceUser = "SERVICE_USER";
        string servicePass = "SERVICE_PASSWORD";
        /// <summary>
        /// Host taken from the text before the first ';' of the configured connection string, with
        /// the scheme chosen from ServerInfo.
        /// </summary>
        string DALServiceURL = "";
        public DataTable temptbl = new DataTable();
        string serverInfo = "";
        int ClientId = 0;
        string companyShortName = "";
        string ARCSChartsPath = "";
        bool btnnextWasClicked = false;
        /// <summary>
        /// Index of the table shown in the grid; starts at 0 and is moved only by the Back and Next
        /// handlers.
        /// </summary>
        int firstPos = 0;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only stores the id list; all configuration reading and querying waits for the Load
        /// event.
        /// </summary>
        public frmChartInfo(List<string> arcsCharts)
        {
            InitializeComponent();
            this.chartsdata = arcsCharts;
        }

        /// <summary>
        /// The label is written before the increment but uses firstPos+1, the index about to be
        /// shown. With 3 tables and firstPos 0, it shows chartsdata[1] "/ 3" and moves to page 1
        /// with both buttons on; a second click reaches page 2 and disables Next.
        /// </summary>
        public void btnnext_Click(object sender, EventArgs e)
        {
            label1.Text = this.chartsdata[firstPos+1] + " / "+ this.chartsdata.Count;
            if (firstPos < dtChartList.Count - 1)
            {
                firstPos++;
                dgchartinfo.DataSource = dtChartList[firstPos];
                if (firstPos != (dtChartList.Count - 1))
                {
                    btnnext.Enabled = true;
                    btnback.Enabled = true;
                }
                else
                {
                    btnnext.Enabled = false;
                    btnback.Enabled = true;
                }
            }
        }


        /// <summary>
        /// Mirror of Next: the label uses firstPos-1, the index about to be shown, and Back is
        /// disabled again once page 0 is reached.
        /// </summary>
        private void btnback_Click(object sender, EventArgs e)
        {
            label1.Text = this.chartsdata[firstPos-1] + " / " + this.chartsdata.Count;
            if (firstPos > 0)
            {
                firstPos--;
                dgchartinfo.DataSource = dtChartList[firstPos];
                if (firstPos != (dtChartList.Count - 1))
                {
                    btnnext.Enabled = true;
                    btnback.Enabled = true;
                }
                if (firstPos == 0)
                {
                    btnback.Enabled = false;
                }
            }
            else
            {
                btnback.Enabled = false;
            }

            
        }

        /// <summary>
        /// Runs once when the form opens, reading the configuration, creating the service client
        /// and building every chart's table before the first one is displayed.
        /// </summary>
        private void frmChartInfo_Load(object sender, EventArgs e)
        {
            if (this.chartsdata.Count > 0)
            {
                string connectionString="";
                XmlDocument openXML = new XmlDocument();
                openXML.Load(AppDomain.CurrentDomain.BaseDirectory + "\\Configuration.xml");
                // Config values sit two levels deep, as children of the root's children, and each
                // value is read from the element's first attribute.
                foreach (XmlNode teams in openXML.DocumentElement.ChildNodes)
                {
                    foreach (XmlNode configElement in teams)
                    {
                        if (configElement.Name == "ConnectionString")
                        {
                            connectionString = configElement.Attributes[0].Value;
                        }

                        // int.Parse throws if the attribute is not an integer, and that aborts the
                        // whole load.
                        if (configElement.Name == "ClientId")
                        {
                            ClientId = int.Parse(configElement.Attributes[0].Value.ToString());
                        }

                        if (configElement.Name == "ARCSChartsPath")
                        {
                            ARCSChartsPath = configElement.Attributes[0].Value.ToString();
                            // An empty path falls back to the user's temp directory.
                            if (ARCSChartsPath.Equals(""))
                            {
                                ARCSChartsPath = Path.GetTempPath();
                            }
                        }



                        // Uses connectionString as read so far, so the ConnectionString element
                        // must come before ServerInfo in the file for the host to be set.
                        if (configElement.Name == "ServerInfo")
                        {
                            serverInfo = configElement.Attributes[0].Value;
                            // Only the text before the first ':' is compared, and the check is
                            // case-sensitive; any other value gives http.
                            if (configElement.Attributes[0].Value.ToString().Split(':')[0].Equals("https"))
                            {
                                DALServiceURL = "https://" + connectionString.Split(';')[0] + "/ARCSforGISDALService/ARCSDALService.asmx";
                                arcsDALService = new ARCSDALService(DALServiceURL);
                            }
                            else
                            {
                                DALServiceURL = "http://" + connectionString.Split(';')[0] + "/ARCSforGISDALService/ARCSDALService.asmx";
                                arcsDALService = new ARCSDALService(DALServiceURL);
                            }
                        }
                    }
                }
                arcsDALService = new ARCSDALService(DALServiceURL);

                int count = this.chartsdata.Count();
                dtChartList = new List<DataTable>(count);
                for (int c = 0; c < this.chartsdata.Count(); c++)
                {
                    DataTable temptbl = new DataTable();
                    // Single quotes are doubled so the id can sit inside the SQL string literal; a
                    // null id becomes empty.
                    string chartId = (this.chartsdata[c] ?? "").Replace("'", "''");
                    string metadataJson = arcsDALService.GetSQLQueryDataInJson("select * from tblarcschartsmetadata where chart_id = '" + chartId + "'", serviceUser, servicePass);

                    // A null response skips the chart entirely, so dtChartList can end up shorter
                    // than chartsdata.
                    if (metadataJson != null)
                    {
                        temptbl.Columns.Add("Field");
                        temptbl.Columns.Add("Value");
                        JArray metadataRows = JArray.Parse(metadataJson);
                        // The columns were added just above, so this loop always leaves "Value" in
                        // lastColumnName and the branch below always runs.
                        for (int i = 0; i < temptbl.Columns.Count; i++)
                        {
                            lastColumnName = temptbl.Columns[i].ColumnName.ToString();
                        }

                        if (lastColumnName == "Value")
                        {
                           
                            // Each JSON row becomes eleven Field/Value rows, and every listed key
                            // must be present in it or the ToString call fails.
                            for (int m = 0; m < metadataRows.Count(); m++)
                            {
                                
                                temptbl.Rows.Add("Chart_id", metadataRows[m]["chart_id"].ToString());
                                temptbl.Rows.Add("Name", metadataRows[m]["name"].ToString());
                                temptbl.Rows.Add("PanelName", metadataRows[m]["panelname"].ToString());
                                temptbl.Rows.Add("LatestNM", metadataRows[m]["latestnm"].ToString());
                                temptbl.Rows.Add("IssueDate", metadataRows[m]["issuedate"].ToString());
                                temptbl.Rows.Add("Scale", metadataRows[m]["scale"].ToString());
                                temptbl.Rows.Add("DepthUnits", metadataRows[m]["depthunits"].ToString());
                                temptbl.Rows.Add("HeightUnits", metadataRows[m]["heightunits"].ToString());
                                temptbl.Rows.Add("CountryOfOrigin", metadataRows[m]["countryoforigin"].ToString());

                                temptbl.Rows.Add("Projection", metadataRows[m]["projection"].ToString());
                                temptbl.Rows.Add("Original Datum", metadataRows[m]["originaldatum"].ToString());
                                
                                
                            }

                        }
                        dtChartList.Add(temptbl);

                    }
                }

                // If no chart produced a table, a message is shown and the form closes before any
                // grid binding.
                if (dtChartList.Count == 0)
                {
                    MessageBox.Show("No chart information was found for the selected chart(s).", "ARCS for GIS - For TeltaTro x64");
                    this.Close();
                    return;
                }

                // With a single page there is nowhere to move, so both buttons are disabled.
                if(dtChartList.Count == 1)
                {
                    btnback.Enabled = false;
                    btnnext.Enabled = false;
                }

                if(firstPos == 0)
                {
                    btnback.Enabled = false;
                }

                // Column 1 is "Value"; making it fill leaves the Field column at its own width.
                this.dgchartinfo.DataSource = dtChartList[firstPos];
                dgchartinfo.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                label1.Text = this.chartsdata[firstPos] + " / " + this.chartsdata.Count;

            }
            else
            {
                // An empty id list skips configuration and queries and closes the form straight
                // away.
                MessageBox.Show("Please select the chart(s) from a list first!", "ARCS for GIS - For TeltaTro x64");

                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is only set by designer code that adds components; otherwise base
            // disposal alone releases the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that wires both click handlers and the Load handler. The grid has a
        /// fixed size with scrollbars turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgchartinfo = new System.Windows.Forms.DataGridView();
            this.btnback = new System.Windows.Forms.Button();
            this.btnnext = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgchartinfo)).BeginInit();
            this.SuspendLayout();
            // 
            // dgchartinfo
            // 
            this.dgchartinfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgchartinfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgchartinfo.Location = new System.Drawing.Point(13, 13);
            this.dgchartinfo.Name = "dgchartinfo";
            this.dgchartinfo.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgchartinfo.Size = new System.Drawing.Size(320, 271);
            this.dgchartinfo.TabIndex = 0;
            // 
            // btnback
            // 
            this.btnback.Location = new System.Drawing.Point(12, 297);
            this.btnback.Name = "btnback";
            this.btnback.Size = new System.Drawing.Size(75, 23);
            this.btnback.TabIndex = 1;
            this.btnback.Text = "Back";
            this.btnback.UseVisualStyleBackColor = true;
            this.btnback.Click += new System.EventHandler(this.btnback_Click);
            // 
            // btnnext
            // 
            this.btnnext.Location = new System.Drawing.Point(252, 298);
            this.btnnext.Name = "btnnext";
            this.btnnext.Size = new System.Drawing.Size(75, 23);
            this.btnnext.TabIndex = 2;
            this.btnnext.Text = "Next";
            this.btnnext.UseVisualStyleBackColor = true;
            this.btnnext.Click += new System.EventHandler(this.btnnext_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(155, 301);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 3;
            // 
            // frmChartInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 329);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnnext);
            this.Controls.Add(this.btnback);
            this.Controls.Add(this.dgchartinfo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChartInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ARCS Chart Information Dialog Build 3.0.12";
            this.Load += new System.EventHandler(this.frmChartInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgchartinfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
