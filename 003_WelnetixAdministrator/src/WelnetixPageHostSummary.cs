/*
 * Shows one host's summary in a user control. The constructor hands each collapsible panel the
 * table or grid it wraps. InitializePanel then reads the host from a tree node and, when the host
 * is connected, sends each tagged version entry to its label and adds it as a row to the details
 * grid. A label whose tag never appears keeps the text it already has, which at first is the
 * designer's default.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Welnetix.Administrator
{
    [ToolboxItem( false )]
    internal partial class WelnetixPageHostSummary : UserControl
    {
        public WelnetixPageHostSummary()
        {
            DoubleBuffered = true;
            
            InitializeComponent();

            // In the designer, the method returns early, so the panels get their contents only at
            // run time.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;

            labelWelnetix.Content = tlpWelnetix;
            labelSystem.Content = tlpSystem;
            labelDetails.Content = dgvDetails;

            return;
        }


        public void InitializePanel( WelnetixTreeNodeHost treeNode )
        {
            SuspendLayout();

            // The method uses treeNode and its host without a null check.
            WelnetixHost host = treeNode.LanridorHost;

            Dock = DockStyle.Fill;
            Text = host.Name;

            dgvDetails.SuspendLayout();
            // Rows are cleared on every call, so calling again does not duplicate them, but labels
            // are not reset.
            dgvDetails.Rows.Clear();

            if (!host.IsConnected)
            {
                // When the host is not connected, only the header changes and the grid stays
                // empty.
                header.Text = host.Name + " (Not connected)";
            }
            else
            {
                string osInfo = "";
                foreach (WelnetixHost.WelnetixVersion v in host.Versions)
                {
                    if (v.Tag == "NODENAME")
                    {
                        header.Text = v.Info;
                    }
                    else if (v.Tag == "HARDWARE")
                    {
                        labelPlatform.Text = v.Info;
                    }
                    else if (v.Tag == "PROCESSORS")
                    {
                        labelProcessor.Text = string.Format("{0} Processors", v.Info);
                    }
                    else if (v.Tag == "PHYSICAL_MEMORY")
                    {
                        labelMemory.Text = string.Format("{0} {1}", v.Info, v.Product);
                    }
                    else if (v.Tag == "OS_NAME")
                    {
                        osInfo += v.Info;
                    }
                    else if (v.Tag == "OS_VERSION")
                    {
                        osInfo += string.Format(" {0}", v.Info);
                    }
                    else if (v.Tag == "WELNETIX")
                    {
                        labelLanridorVersion.Text = v.Info;
                    }
                    else if (v.Tag == "LICENSEE")
                    {
                        // An "Unlicensed" value hides the label instead of showing that text.
                        if (v.Info == "Unlicensed")
                        {
                            labelLicensee.Visible = false;
                        }
                        else
                        {
                            labelLicensee.Text = string.Format("Licensed to {0}", v.Info);
                        }
                    }
                    else if (v.Tag == "LIC_EXPIRATION")
                    {
                        if (v.Info != "Unlicensed")
                        {
                            if (v.Info.Contains("does not expire"))
                            {
                                labelExpiration.Text = v.Info;
                            }
                            else
                            {
                                labelExpiration.Text = string.Format("Expiration Date: {0}", v.Info);
                            }
                        }
                    }
                    else if (v.Tag == "LIC_STATUS")
                    {
                        // A nonzero VersionNo replaces the expiration text with a warning, and a
                        // negative one also turns it red. A later LIC_EXPIRATION entry would
                        // overwrite the text but not the colour.
                        if (v.VersionNo != 0)
                        {
                            labelExpiration.Text = string.Format("Warning: {0}", v.Info);
                            if (v.VersionNo < 0)
                            {
                                labelExpiration.ForeColor = Color.Red;
                            }
                        }
                    }
                    else if (v.Tag == "LIC_TYPE")
                    {
                        if (v.Info == "Unlicensed")
                        {
                            labelType.Visible = false;
                        }
                        else
                        {
                            labelType.Text = v.Info;
                        }
                    }

                    // Each entry with a non-blank tag becomes a Product/Info row, including
                    // entries already shown in labels.
                    if (!string.IsNullOrWhiteSpace(v.Tag))
                    {
                        dgvDetails.Rows.Add(new object[] { v.Product, v.Info });
                    }
                }

                labelOS.Text = osInfo;
            }

            dgvDetails.ResumeLayout();

            // The details panel is collapsed after every refill.
            labelDetails.Collapse();

            ResumeLayout();
        }
    }
}
