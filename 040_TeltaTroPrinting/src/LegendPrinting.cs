/*
 * Wraps a LegendPrintDocument for dialog-driven printing. Setting Legend creates the document once
 * and afterwards only re-points it. Print optionally shows the print dialog before printing, and
 * PrintPreview shows the document in a modal preview dialog.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

using TeltaTro.Windows;
using TeltaTro;

namespace TeltaTro.Printing
{
    public class LegendPrinting : FeatureViewerPrinting
    {
        TeltaTro.Mapping.Legends.Legend _legend;

        /// <summary>
        /// Created by the first Legend assignment, which the constructor makes with null, so
        /// PrintDocument is non-null from construction until cleanup runs.
        /// </summary>
        LegendPrintDocument _legendPrintDocument;

        public LegendPrinting()
            : base()
        {
            this.Legend = null;
        }

        /// <summary>
        /// Disposes the print document when this wrapper is finalized.
        /// </summary>
        ~LegendPrinting()
        {
            this.CleanupPrintDocument();
        }

        public override System.Drawing.Printing.PrintDocument PrintDocument
        {
            get
            {
                return _legendPrintDocument;
            }
        }

        protected override void CleanupPrintDocument()
        {
            if (_legendPrintDocument != null)
            {
                _legendPrintDocument.Dispose();
                _legendPrintDocument = null;
            }
        }

        public TeltaTro.Mapping.Legends.Legend Legend
        {
            get
            {
                return _legend;
            }
            set
            {
                this._legend = value;
                if (_legendPrintDocument == null)
                {
                    _legendPrintDocument = new LegendPrintDocument(this._legend);
                }
                else
                {
                    // Reusing the document keeps its printer and page settings; its Legend setter
                    // moves the attribute subscription.
                    _legendPrintDocument.Legend = this._legend;
                }
            }
        }
        public override void Print()
        {
            // With ShowDialog off, printing uses the document's current printer settings; a
            // cancelled dialog prints nothing.
            if (this.ShowDialog)
            {
                PrintDialog pd = new PrintDialog();
                pd.Document = _legendPrintDocument;

                if (pd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }
            PrintInBackground();
        }

        void PrintInBackground()
        {
            try
            {
                this._legendPrintDocument.Print();
            }
            catch (Exception e)
            {
                // Print errors are shown to the user instead of reaching the caller.
                TeltaTro.Windows.MessageBox.ShowError(e.Message);
            }
        }

        public override void PrintPreview()
        {
            PrintPreviewDialog pt = new PrintPreviewDialog();
            pt.Document = _legendPrintDocument;
            pt.ShowDialog();
            pt.Dispose();
        }
    }
}
