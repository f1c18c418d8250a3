/*
 * Builds a three-row on-screen keyboard on KeyBoardBase and restyles its keys from the base
 * class's style properties. Each key is a Panel holding one Label, and every label routes its
 * click, paint and mouse events through the handlers here into base-class methods. RefreshFace
 * runs on load and reapplies colours, font, spacing and per-key styles. It stores each key's style
 * and back colour in the panel's Tag as TagData.
 */
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Properties;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.KeyBoard
{
    public partial class KeyBoardDefault : KeyBoardBase
    {
        public KeyBoardDefault()
        {
            this.InitializeComponent();
            // The delete and collapse labels carry designer images, which get transparent
            // backgrounds here through GraphicsTool.
            if (kdelete.Image != null)
            {
                kdelete.Image = GraphicsTool.GetTransparentBackgroundImage(kdelete.Image as Bitmap);
            }
            if (kcollapse.Image != null)
            {
                kcollapse.Image = GraphicsTool.GetTransparentBackgroundImage(kcollapse.Image as Bitmap);
            }

        }

        /// <summary>
        /// 当控件加入到窗体上,完成后调用
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Styling runs only once the control is loaded, after base.OnLoad has run.
            RefreshFace();
        }

        #region 涂色

        private void key_click(object sender, EventArgs e)
        {
            KeyClick(sender, e);//按键事件
        }

        private void key_paint(object sender, PaintEventArgs e)
        {
            KeyPaint(sender, e);//按键边框
            
        }
        protected void key_mouseDown(object sender, MouseEventArgs e)
        {
            keyMouseDown(sender, e);
        }
        protected void key_mouseUp(object sender, MouseEventArgs e)
        {
            keyMouseUp(sender, e);
        }


        public override void RefreshFace()
        {
            TableLayoutPanel[] tbls = new TableLayoutPanel[] { tbl1, tbl2, tbl3 };
            foreach (TableLayoutPanel tTable in tbls)
            {
                tTable.BackColor = this.BackColor;
            }
            foreach (TableLayoutPanel tTable in tbls)
            {
                foreach (Control c in tTable.Controls)
                {
                    // Only panels whose names start with "key" and are longer than three
                    // characters count as keys.
                    if ((c is Panel) && (c.Name.Length > 3) && (c.Name.Substring(0, 3) == "key"))
                    {
                        Panel p = c as Panel;
                        // A panel that already holds a TagData keeps its stored style and colour.
                        // Only untagged panels take the current KeyStyle and KeyBackColor, so on
                        // later refreshes the default branch keeps each key's first values.
                        KeyBoardStyle ks = (p.Tag == null) ? this.KeyStyle : ((TagData)p.Tag).Style;
                        Color kc = (p.Tag == null) ? this.KeyBackColor : ((TagData)p.Tag).BackColor;

                        // Each key panel must hold its label as its first child control.
                        p.Controls[0].Font = this.Font;
                        p.Margin = new Padding(KeySpace);

                        // Names are lowercased, so "keyDelete" and "keyEnter" match these cases
                        // and get their own style, fore colour and back colour.
                        switch (p.Name.ToLower())
                        {
                            case "keydelete":
                                ks = KeyDeleteStyle;
                                p.ForeColor = KeyDeleteForeColor;
                                p.Tag = new TagData()
                                {
                                    Style = ks,
                                    BackColor = KeyDeleteBackColor,
                                };
                                break;
                            case "keyenter":
                                ks = KeyConfirmStyle;
                                p.ForeColor = KeyConfirmForeColor;
                                p.Tag = new TagData()
                                {
                                    Style = ks,
                                    BackColor = KeyConfirmBackColor,
                                };
                                break;
                            default:
                                p.Tag = new TagData()
                                {
                                    Style = ks,
                                    BackColor = kc,
                                };
                                break;
                        }
                        SetKeyStyle(p, ks);
                    }
                }
            }
            // When IsDisabledHideKey is set, the collapse key shows the disabled arrow and no
            // longer takes clicks.
            if (this.IsDisabledHideKey)
            {
                this.kcollapse.Image = GraphicsTool.GetTransparentBackgroundImage(Resources.arrow_s5_down_disabled);
                this.kcollapse.Enabled = false;
            }
            else
            {
                this.kcollapse.Image = GraphicsTool.GetTransparentBackgroundImage(Resources.arrow_s5_down);
                this.kcollapse.Enabled = true;
            }
        }

        #endregion
    }
}
