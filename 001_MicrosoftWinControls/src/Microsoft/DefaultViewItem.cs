/*
 * Draws one list-view item as a user control by painting, in order, the content items listed in
 * ItemConfig.ContentItems: pictures, text labels with optional icons, and numeric add/sub child
 * controls. Layout uses a running cursor (OX, OY, Indent) that OnPaint resets and GetArea
 * advances, so each item's position depends on the items before it. Numeric controls are created
 * once per content index, cached in m_activeItems and reused on later paints, and their edits are
 * written back into Data through SaveNumericBoxValue. The IsProcessing flag stops nested paints
 * and value handlers, and the BeforeShowItem, AfterGetContent and BeforeDrawContent hooks let the
 * host skip, replace or redraw each piece of content.
 */
namespace Microsoft
{namespace WinControls
{namespace ListView
{
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using WinControls.Base;
using WinControls.Common;
using WinControls.ListView;
using Common;
public class DefaultViewItem:System.Windows.Forms.UserControl
{
/// <summary>
/// Inner content rectangle from CreateIcc; it stays empty until ResetFace runs, and nothing here
/// recomputes it when the control is resized.
/// </summary>
protected System.Drawing.Rectangle icc;
private object m_data;
public System.EventHandler ItemClick;
public System.Windows.Forms.MouseEventHandler ContentMouseDown;
public System.EventHandler ValueChanged;
public System.Windows.Forms.KeyEventHandler KeyDown;
public BeforeShowItemHandler BeforeShowItem;
public AfterGetContentHandler AfterGetContent;
public BeforeDrawContentHandler BeforeDrawContent;
/// <summary>
/// Set while a value change is handled or a numeric control is laid out; OnPaint draws nothing
/// while it is set, and Refresh clears it.
/// </summary>
private bool m_isProcessing;
/// <summary>
/// Layout cursor: m_ox and m_oy hold where the next content item starts, and zero means the start
/// of a row or column.
/// </summary>
private int m_ox;
private int m_oy;
/// <summary>
/// Width of the item number. It is measured in DrawLabel and used by GetArea to indent later items.
/// </summary>
private int m_indent;
private bool m_isAutoSaveValue;
private System.Windows.Forms.Panel m_header;
private HeaderStyle m_headerStyle;
private bool m_checked;
private bool m_isIn;
private System.Windows.Forms.ImageList m_iconList;
/// <summary>
/// Only m_fileImage is disposed, because this control made that bitmap itself. m_image may instead
/// point at a shared resource or at an image owned by Data.
/// </summary>
protected override void Dispose(bool disposing)
{
if(disposing&&(components!=null))
{
components.Dispose();
}
if(disposing&&m_fileImage!=null)
{
m_fileImage.Dispose();
m_fileImage=null;
}
base.Dispose(disposing);
}
private void InitializeComponent()
{
this.SuspendLayout();
this.AutoScaleDimensions=new System.Drawing.SizeF(6F,12F);
this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
this.Name="PictureViewItem";
this.Size=new System.Drawing.Size(200,105);
this.ResumeLayout(false);
}
private System.ComponentModel.IContainer components=null;
private DefaultViewConfig m_viewConfig=new DefaultViewConfig();
private int m_index=0;
private Image m_image=null;
private Image m_fileImage=null;
private string m_fileImagePath=null;
private bool m_isBorderVisible=true;
/// <summary>
/// Child controls keyed by their content item's index in ItemConfig.ContentItems, so each numeric
/// item is created once and then reused on every paint.
/// </summary>
private Dictionary<int,Control>m_activeItems=new Dictionary<int,Control>();
/// <summary>
/// The most recently created numeric control; SetStatus(true) gives it focus.
/// </summary>
private Control m_ctlCurrent=null;
/// <summary>
/// UserPaint and DoubleBuffer let OnPaintBackground and OnPaint do all the drawing, and they reduce
/// flicker on the hover repaints.
/// </summary>
public DefaultViewItem()
{
InitializeComponent();
this.SetStyle(ControlStyles.UserPaint,true);
this.SetStyle(ControlStyles.DoubleBuffer,true);
this.UpdateStyles();
}
[System.ComponentModel.Browsable(false)]
protected bool IsProcessing{get{return m_isProcessing;}set{m_isProcessing=value;}}
protected int OX{get{return m_ox;}set{m_ox=value;}}
protected int OY{get{return m_oy;}set{m_oy=value;}}
protected int Indent{get{return m_indent;}set{m_indent=value;}}
[System.ComponentModel.DefaultValue(true)]
public bool IsAutoSaveValue{get{return m_isAutoSaveValue;}set{m_isAutoSaveValue=value;}}
public System.Windows.Forms.Panel Header{get{return m_header;}set{m_header=value;}}
[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
public HeaderStyle HeaderStyle{get{return m_headerStyle;}set{m_headerStyle=value;}}
[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
public DefaultViewConfig ViewConfig
{
get
{
return m_viewConfig;
}
set
{
m_viewConfig=value;
}
}
[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
public DefaultViewItemConfig ItemConfig
{
// Reads through ViewConfig, so assigning a null ViewConfig makes every layout and paint path fail
// here.
get
{
return ViewConfig.ItemConfig;
}
}
public int Index
{
get
{
return m_index;
}
set
{
m_index=value;
}
}
public bool Checked{get{return m_checked;}set{m_checked=value;}}
public object Data
{
get
{
return m_data;
}
set
{
m_data=value;
}
}
public bool IsIn{get{return m_isIn;}set{m_isIn=value;}}
public bool IsBorderVisible
{
get
{
return m_isBorderVisible;
}
set
{
m_isBorderVisible=value;
}
}
public System.Windows.Forms.ImageList IconList{get{return m_iconList;}set{m_iconList=value;}}
private void ctl_beforeEnter(object sender,System.EventArgs e)
{
if(ItemClick!=null)
{
ItemClick(this,e);
}
}
private void ctl_keyDown(object sender,System.Windows.Forms.KeyEventArgs e)
{
if(KeyDown!=null)KeyDown(sender,e);
}
private void content_mouseDown(object sender,System.Windows.Forms.MouseEventArgs e)
{
if(ContentMouseDown!=null)
{
ContentMouseDown(sender,e);
}
}
/// <summary>
/// The IsProcessing guard makes a nested call raised during the save, the ValueChanged event or
/// Refresh return at once. The event's control is the sender's Owner, which is what
/// SaveNumericBoxValue and ValueChanged receive.
/// </summary>
private void num_valueChanged(object sender,System.EventArgs e)
{
if(IsProcessing)return;
IsProcessing=true;
Control c=(sender as SysNumericUpDown).Owner;
SaveNumericBoxValue(c);
if(ValueChanged!=null)
{
ValueChanged(c,e);
}
Refresh();
IsProcessing=false;
}
/// <summary>
/// Selects this item before the value changes, so the child colours and focus update, and it stores
/// the value the control holds now.
/// </summary>
private void num_beforeValueChanged(object sender,System.EventArgs e)
{
SetStatus(true);
NumericUpDownUC uc=sender as NumericUpDownUC;
SaveNumericBoxValue(uc);
}
/// <summary>
/// Only stores the data and cursor settings; ResetFace must follow so icc exists before painting.
/// </summary>
public void InitFace(Graphics _g,object _data)
{
AutoSize=false;
this.Cursor=Cursors.Hand;
m_data=_data;
}
/// <summary>
/// Rebuilds icc from the current Width, Height and ItemConfig.Space, so call it after either
/// changes.
/// </summary>
public void ResetFace()
{
IsProcessing=false;
icc=CreateIcc();
Refresh();
}
/// <summary>
/// Child colours are refreshed on every call, but the whole item repaints only when Checked really
/// changes; SetStatus(true) on an item that is already checked only recolours its children.
/// </summary>
public void SetStatus(bool _checked)
{
bool bck=Checked;
if(_checked)
{
if(m_ctlCurrent!=null)m_ctlCurrent.Focus();
}
Checked=_checked;
RefreshChild();
if(bck!=Checked)Refresh();
}
/// <summary>
/// Clears IsProcessing first, because base.Refresh paints at once and OnPaint would otherwise skip
/// drawing.
/// </summary>
public override void Refresh()
{
IsProcessing=false;
base.Refresh();
}
/// <summary>
/// Fills only icc, and base painting is not called. With Space 5 on a 200x105 control, icc is
/// (5,5,195,100), so the 5-pixel strips on the top and left are not painted here.
/// </summary>
protected override void OnPaintBackground(PaintEventArgs e)
{
Graphics g=e.Graphics;
Rectangle rect=icc;
DefaultViewItemConfig cfg=ItemConfig;
Color bkColor=Checked?cfg.CheckedBackColor:cfg.BackColor;
SolidBrush bkbrush=new SolidBrush(bkColor);
g.FillRectangle(bkbrush,rect);
}
/// <summary>
/// Resetting the cursor makes each paint lay out from the top-left again; the border is drawn last
/// so it sits over the content.
/// </summary>
protected override void OnPaint(PaintEventArgs e)
{
if(!UIAssistor.GetControlVisible(this)||IsProcessing)return;
OX=0;OY=0;Indent=0;
Graphics g=e.Graphics;
DrawItems(g);
DrawBorder(g);
}
protected override void OnMouseDown(MouseEventArgs e)
{
// MouseDown is passed to the base and then raises ItemClick.
base.OnMouseDown(e);
if(this.ItemClick!=null)
{
this.ItemClick(this,e);
}
}
/// <summary>
/// IsIn picks the orange border in DrawBorder, and the repaint makes it show at once.
/// </summary>
protected override void OnMouseEnter(EventArgs e)
{
base.OnMouseEnter(e);
IsIn=true;
Refresh();
}
protected override void OnMouseLeave(EventArgs e)
{
base.OnMouseLeave(e);
IsIn=false;
Refresh();
}
/// <summary>
/// Insets only the left and top by Space and keeps the full width and height. For example, Space 5
/// on a 200x105 control gives (5,5,195,100), which reaches the right and bottom edges.
/// </summary>
protected virtual System.Drawing.Rectangle CreateIcc()
{
int sp=ItemConfig.Space;
int x=sp;int y=sp;
int iw=this.Width-sp;
int ih=this.Height-sp;
Rectangle icc=new Rectangle(x,y,iw,ih);
return icc;
}
/// <summary>
/// Order matters because each GetArea call moves the cursor for the next item. The index i is also
/// the cache key for numeric controls, and item types not listed draw nothing.
/// </summary>
protected virtual void DrawItems(Graphics _g)
{
ContentLabelCollection items=ItemConfig.ContentItems;
for(int i=0;i<items.Count;i++)
{
ContentItemConfig ccfg=items[i];
switch(ccfg.ItemType)
{
case ContentItemType.Picture:
DrawPicture(_g,ccfg);
break;
case ContentItemType.Label:
DrawLabel(_g,ccfg,i);
break;
case ContentItemType.Numeric_Add_Sub:
DrawNumeric_Add_Sub(_g,ccfg,i);
break;
}
}
}
/// <summary>
/// A zero Height is written back into the config as 100, so it persists. The picture is loaded
/// before BeforeShowItem can veto it. With the hook it is drawn at natural size at the top-left of
/// Bounds; without the hook it is scaled into the area.
/// </summary>
protected virtual void DrawPicture(Graphics _g,ContentItemConfig _ccfg)
{
SetPicture(_ccfg);
Rectangle icc=this.icc;
Padding itemPadding=ItemConfig.Padding;
if(_ccfg.Height==0)
_ccfg.Height=100;
Rectangle textRect=GetArea(_g,_ccfg);
if(BeforeShowItem!=null)
if(!BeforeShowItem(Data,_ccfg))
return;
if(BeforeDrawContent!=null)
{
DrawEventArgs de=new DrawEventArgs();
de.Type=ContentType.Picture;
de.IsCancel=false;
de.Bounds=textRect;
de.Content=m_image;
de.Config=_ccfg;
BeforeDrawContent(this,de);
if(!de.IsCancel)
{
if(de.Content!=null)
{
_g.DrawImage(de.Content as System.Drawing.Image,de.Bounds.X,de.Bounds.Y);
}
}
}else
{
if(m_image!=null)
{
_g.DrawImage(m_image,textRect);
}
}
}
/// <summary>
/// Text is final before GetArea measures it, so a replacement from AfterGetContent is laid out at
/// its own size, and a null result becomes empty.
/// </summary>
protected virtual void DrawLabel(Graphics _g,ContentItemConfig _ccfg,int _ix)
{
Rectangle icc=this.icc;
DefaultViewItemConfig cfg=ItemConfig;
Padding itemPadding=cfg.Padding;
Padding padding=_ccfg.Padding;
string text=GetLabelText(_g,_ccfg);
if(AfterGetContent!=null)
{
object o=AfterGetContent(Data,_ccfg,text);
text=o!=null?o.ToString():"";
}
Rectangle textRect=GetArea(_g,_ccfg,text);
if(BeforeShowItem!=null)
if(!BeforeShowItem(Data,_ccfg))
return;
// Indent is measured after this item's area is taken, so the numbered item itself is not shifted;
// later items are pushed right by the width of the Index digits.
if(OX==0)
{
if(_ccfg.IsShowNo)
{
Font nfont=_ccfg.Font==null?this.Font:_ccfg.Font;
Indent=(int)_g.MeasureString(Index.ToString(),nfont).Width;
}
}
// Head and tail icons both start from textRect; DrawLabel_Icons moves tail icons past the measured
// text.
if(_ccfg.IconAlign==IconAlign.Head)
{
DrawLabel_Icons(_g,_ccfg,textRect,text);
}
DrawLabel_Text(_g,_ccfg,textRect,text);
if(_ccfg.IconAlign==IconAlign.Tail)
{
DrawLabel_Icons(_g,_ccfg,textRect,text);
}
}
/// <summary>
/// Zero width or height is written back into the config as 120 and 35. Position and size are
/// applied only when the control is created, so later paints change just its background, value and
/// visibility.
/// </summary>
protected void DrawNumeric_Add_Sub(Graphics _g,ContentItemConfig _ccfg,int _ix)
{
if(IsProcessing)return;
IsProcessing=true;
if(_ccfg.Width==0)
{
_ccfg.Width=120;
}
if(_ccfg.Height==0)
{
_ccfg.Height=35;
}
System.Drawing.Rectangle area=GetArea(_g,_ccfg);
if(!_ccfg.IsAutoSize)
{
area.Height=_ccfg.Height==0?icc.Height:_ccfg.Height;
}
int offsetX=area.Left+_ccfg.OffsetX;
int offsetY=area.Top;
// Middle centres the control within the whole icc height, not within its row. For example, icc
// height 100 and area height 35 give a top of 32.
if(_ccfg.TextVerticalAlign==TextVerticalAlign.Middle)
{
offsetY=(icc.Height-area.Height)/2;
if(offsetY<0)offsetY=0;
}
NumericUpDownUC numeric=null;
if(!m_activeItems.ContainsKey(_ix))
{
numeric=new NumericUpDownUC();
numeric.Owner=this;
numeric.IsAutoSaveValue=IsAutoSaveValue;
numeric.Config=_ccfg;
numeric.ButtonStyle=NumeriButtonStyle.Circle;
numeric.Font=_ccfg.Font;
numeric.Name="numeric"+_ix;
numeric.Top=offsetY;
numeric.Left=offsetX;
numeric.Width=area.Width;
numeric.Height=area.Height;
numeric.BorderColor=Color.Transparent;
numeric.ButtonBackColor=Color.Transparent;
numeric.ButtonBackOverColor=Color.Transparent;
numeric.IsIgnoreButtonOver=true;
numeric.CharButtonBorderColor=Color.FromArgb(235,217,222,231);
numeric.CharButtonBorderOverColor=Color.FromArgb(235,197,202,221);
numeric.CharButtonSubOffsetX=0;
numeric.CharButtonSubOffsetY=0;
numeric.CharButtonAddOffsetX=1;
numeric.CharButtonAddOffsetY=0;
numeric.CharButtonTextPixel=20;
numeric.CharButtonRadius=12;
numeric.NumericBox.ForeColor=_ccfg.Color;
numeric.NumericBox.DecimalPlaces=_ccfg.NumericConfig.DecimalPlaces;
numeric.NumericBox.Minimum=_ccfg.NumericConfig.MinValue;
numeric.NumericBox.Maximum=_ccfg.NumericConfig.MaxValue;
numeric.NumericBox.Enabled=false;
numeric.NumericBox.Tag=_ccfg;
numeric.BeforeEnter=new System.EventHandler(ctl_beforeEnter);
numeric.NumericBox.CustomKeyDown=new System.Windows.Forms.KeyEventHandler(ctl_keyDown);
numeric.BeforeValueChanged=new System.EventHandler(num_beforeValueChanged);
numeric.AfterValueChanged=new System.EventHandler(num_valueChanged);
numeric.ContentMouseDown=new System.Windows.Forms.MouseEventHandler(content_mouseDown);
numeric.NumericBox.CustomValueChanged=new System.EventHandler(num_valueChanged);
// Caching under _ix before adding to Controls is what makes later paints take the reuse branch.
m_activeItems.Add(_ix,numeric);
m_ctlCurrent=numeric;
this.Controls.Add(numeric);
}else
{
numeric=m_activeItems[_ix] as NumericUpDownUC;
}
// IsIgnoreValueChanged stays set from here until after numeric.Refresh, so the whole load of the
// value from Data is bracketed by it.
numeric.NumericBox.IsIgnoreValueChanged=true;
numeric.NumericBox.BackColor=Checked?ItemConfig.CheckedBackColor:this.BackColor;
if(Data!=null&&!string.IsNullOrEmpty(_ccfg.DisplayMember))
{
string val=Microsoft.Common.Entity.GetValue<string>(Data,_ccfg.DisplayMember);
// An empty stored value falls back to the configured DefaultValue before parsing.
if(string.IsNullOrEmpty(val))val=_ccfg.NumericConfig.DefaultValue.ToString();
decimal num=decimal.Parse(val);
// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so an
// out-of-range stored value is replaced by zero, or the nearest bound when zero is outside the range.
if(num>numeric.NumericBox.Maximum||num<numeric.NumericBox.Minimum)num=Math.Min(Math.Max(new decimal(0),numeric.NumericBox.Minimum),numeric.NumericBox.Maximum);
numeric.NumericBox.Value=num;
}
if(BeforeDrawContent!=null)
{
DrawEventArgs de=new DrawEventArgs();
de.Type=ContentType.NumericAddSub;
de.IsCancel=false;
de.Content=numeric;
de.Config=_ccfg;
BeforeDrawContent(this,de);
// Visible is not set back to true anywhere here, so a cancelled control stays hidden on later
// paints as well.
if(de.IsCancel)numeric.Visible=false;
}
numeric.Refresh();
numeric.NumericBox.IsIgnoreValueChanged=false;
IsProcessing=false;
}
/// <summary>
/// Shifted up and left by one pixel so the left and top lines sit just outside icc. For example,
/// icc (5,5,195,100) is drawn as (4,4,195,100), whose right line at x=199 still fits a 200-wide
/// control.
/// </summary>
protected virtual void DrawBorder(Graphics _g)
{
Rectangle icc=this.icc;
Pen borderPen=IsIn?new Pen(Color.Orange,1):new Pen(ItemConfig.BorderLineColor);
Rectangle rect=new Rectangle(icc.Left-1,icc.Top-1,icc.Width,icc.Height);
_g.DrawRectangle(borderPen,rect);
}
/// <summary>
/// Text is measured, plus the width of its icons; without text the config's Width and Height are
/// used. Item padding is added only when the cursor is at the start of a row or column.
/// </summary>
private Rectangle GetArea(Graphics _g,ContentItemConfig _ccfg,string _text=null)
{
Rectangle icc=this.icc;
DefaultViewItemConfig cfg=ItemConfig;
Padding itemPadding=cfg.Padding;
Padding padding=_ccfg.Padding;
SizeF fontSize;
if(_text!=null)
{
fontSize=GetTextSize(_g,_ccfg,_text);
}else
{
fontSize=new SizeF(_ccfg.Width,_ccfg.Height);
}
string displayMember=_ccfg.DisplayMember;
int x=0;
int y=0;
int textw=(int)fontSize.Width+GetItemIconsWidth(_ccfg);
int texth=(int)fontSize.Height;
int ox=OX==0?itemPadding.Left+padding.Left:padding.Left;
int oy=OY==0?itemPadding.Top+padding.Top:padding.Top;
int indent=0;
switch(_ccfg.Dock)
{
// A Top item spans the full width and moves the cursor below itself. With icc (5,5,195,100), item
// padding 2 on the left and top, and text 14 high, x=7, y=7 and width 193, and OY becomes 21, so
// the next Top item starts at y=5+21=26.
case ContentItemDockStyle.Top:
{
indent=_ccfg.IsShowNo?0:Indent;
x=icc.Left+OX+ox+indent+_ccfg.OffsetX;
y=icc.Top+OY+oy+_ccfg.OffsetY;
textw=icc.Width-ox-itemPadding.Right-padding.Right;
OX=0;
OY=y+(int)fontSize.Height;
}
break;
// A Float_Left item sits to the right of the previous item on the same row. Its y is not offset by
// icc.Top, and IsBreakLine ends the row by resetting OX and moving OY below this item.
case ContentItemDockStyle.Float_Left:
{
indent=OX==0?Indent:0;
int offset=_ccfg.TextHorizontalAlign==TextHorizontalAlign.Left?_ccfg.OffsetX:0;
x=icc.Left+ox+OX+indent+offset;
y=oy+OY;
if(_ccfg.IsAutoFillWidth)
{
// An auto-fill item takes what is left of icc's width after the widths of all fixed items, minus
// 10 more.
textw=icc.Width-GetFixedWidth()-10;
}else if(_ccfg.TextHorizontalAlign==TextHorizontalAlign.Right&&_ccfg.Width>0)
{
textw=_ccfg.Width-_ccfg.OffsetX;
}else
{
textw=_ccfg.Width==0?(int)fontSize.Width:_ccfg.Width-_ccfg.OffsetX;
}
texth=(int)fontSize.Height;
if(_ccfg.IsBreakLine)
{
OX=0;
OY=y+(int)fontSize.Height;
}else if(_ccfg.Width>0&&_ccfg.TextHorizontalAlign==TextHorizontalAlign.Right)
{
OX=x+_ccfg.Width;
}else if(_ccfg.Width==0)
{
OX=x+textw;
}else
{
OX=x+textw;
}
}
break;
// A Bottom_Right item is anchored to the bottom-right of icc and leaves the cursor unchanged.
case ContentItemDockStyle.Bottom_Right:
x=icc.Width-textw+2+_ccfg.OffsetX;
y=icc.Height-texth+5+_ccfg.OffsetY;
textw+=2;
break;
}
// The height is clipped to the bottom of icc and never goes below zero, so items past the bottom
// get an empty area.
if(y+texth>icc.Height)
{
texth=icc.Height-y;
}
if(texth<0)texth=0;
Rectangle rect=new Rectangle(x,y,textw,texth);
return rect;
}
/// <summary>
/// Cases in order: no Data, or an empty string value, gives noPicture. A string value or a
/// PicturePath loads a file. Any other value is used directly as an Image.
/// </summary>
private void SetPicture(ContentItemConfig _ccfg)
{
if(Data==null)
{
m_image=Microsoft.WinControls.Properties.Resources.noPicture;
return;
}
object o=Microsoft.Common.Entity.GetValue<object>(Data,_ccfg.DisplayMember);
bool isString=false;
if(o!=null&&o.GetType().Name=="String")
{
isString=true;
if(string.IsNullOrEmpty(o.ToString()))
{
m_image=Microsoft.WinControls.Properties.Resources.noPicture;
return;
}
}
if(!string.IsNullOrEmpty(_ccfg.PicturePath)||isString)
{
string path=_ccfg.PicturePath;
// A path longer than two characters, without a drive colon and without a leading backslash, counts
// as relative and is joined to the run path. For example, "img" becomes run path\img, and value
// "a.png" then resolves to run path\img\a.png.
if(path!=null&&path.Length>2&&path.Substring(1,1)!=":"&&path.Substring(0,1)!="\\")
{
string rp=WinControls.Common.AppTool.GetRunPath();
path=System.IO.Path.Combine(rp,path);
}
if(!string.IsNullOrEmpty(path)&&!System.IO.Directory.Exists(path))
{
m_image=Microsoft.WinControls.Properties.Resources.noPicture;
return;
}
string img=Microsoft.Common.Entity.GetValue<string>(Data,_ccfg.DisplayMember);
string imgPath=string.IsNullOrEmpty(path)?img:System.IO.Path.Combine(path,img);
if(System.IO.File.Exists(imgPath))
{
// The file is reloaded only when its path changes. Copying into a new Bitmap inside using lets the
// file handle from Image.FromFile close, and the old copy is disposed first.
if(m_fileImage==null||m_fileImagePath!=imgPath)
{
if(m_fileImage!=null)m_fileImage.Dispose();
using(Image fi=System.Drawing.Image.FromFile(imgPath))
{
m_fileImage=new Bitmap(fi);
}
m_fileImagePath=imgPath;
}
m_image=m_fileImage;
return;
}
m_image=Microsoft.WinControls.Properties.Resources.noPicture;
return;
}
Image image=Microsoft.Common.Entity.GetValue<Image>(Data,_ccfg.DisplayMember);
m_image=image;
}
/// <summary>
/// Writes the control's Value into the Data property named by DisplayMember; nothing is written
/// without Data or a member name.
/// </summary>
private void SaveNumericBoxValue(object sender)
{
NumericUpDownUC nmb=sender as NumericUpDownUC;
ContentItemConfig _ccfg=nmb.Config as ContentItemConfig;
if(Data!=null&&!string.IsNullOrEmpty(_ccfg.DisplayMember))
{
Microsoft.Common.Entity.SetProperty(Data,_ccfg.DisplayMember,nmb.Value);
}
}
private void DrawLabel_Text(Graphics _g,ContentItemConfig _ccfg,Rectangle _rect,string _text)
{
// Items other than Top get a backing fill in the current background colour at alpha 160 behind
// their text.
if(_ccfg.Dock!=ContentItemDockStyle.Top)
{
Color bkColor=Checked?ItemConfig.CheckedBackColor:ItemConfig.BackColor;
SolidBrush bkBrash=new SolidBrush(Color.FromArgb(160,bkColor.R,bkColor.G,bkColor.B));
_g.FillRectangle(bkBrash,_rect);
}
Font font=_ccfg.Font==null?this.Font:_ccfg.Font;
SolidBrush brush=new SolidBrush(_ccfg.Color);
Rectangle rt=_rect;
if(_ccfg.TextVerticalAlign==TextVerticalAlign.Middle)
{
rt.Y=_rect.Top+GetTextMiddleY(_g,_rect,font,_text);
rt.X=_rect.Left;
rt.Width=_rect.Width;
rt.Height=_rect.Height;
}
int x=rt.Left;int y=rt.Top;
rt=new Rectangle(x,y,rt.Width,rt.Height);
StringFormat format=WinControls.Common.GraphicsTool.ConvertToFormat(_ccfg.TextHorizontalAlign);
if(BeforeDrawContent!=null)
{
DrawEventArgs de=new DrawEventArgs();
de.Type=ContentType.Text;
de.IsCancel=false;
de.Bounds=rt;
de.Brush=brush;
de.Font=font;
de.TextFomrat=format;
de.Content=_text;
de.Config=_ccfg;
BeforeDrawContent(this,de);
if(!de.IsCancel)
{
_g.DrawString(de.Content.ToString(),de.Font,de.Brush,de.Bounds,de.TextFomrat);
}
}else
{
_g.DrawString(_text,font,brush,rt,format);
}
}
/// <summary>
/// IconMember holds comma-separated IconList keys, and unknown keys are skipped. Each icon is
/// centred vertically in the rect and followed by a 4-pixel gap, which matches the width
/// GetItemIconsWidth reserved. Hook bounds are fixed at 20x20, but the image is drawn at natural
/// size from their origin.
/// </summary>
private void DrawLabel_Icons(Graphics _g,ContentItemConfig _ccfg,Rectangle _rect,string _text)
{
if(Data==null||string.IsNullOrEmpty(_ccfg.IconMember)||IconList==null)return;
string icons=Microsoft.Common.Entity.GetValue<string>(Data,_ccfg.IconMember);
if(string.IsNullOrEmpty(icons))return;
Font font=_ccfg.Font==null?this.Font:_ccfg.Font;
SizeF size=_g.MeasureString(_text,font);
int iconx=_rect.X;
if(_ccfg.IconAlign==IconAlign.Tail)
{
iconx=iconx+(int)size.Width+2;
}
string[] splits=icons.Split(',');
foreach(string item in splits)
{
if(!IconList.Images.ContainsKey(item))continue;
Image img=IconList.Images[item];
int y=_rect.Y+(_rect.Height-img.Height)/2;
int w=img.Width;
if(BeforeDrawContent!=null)
{
DrawEventArgs de=new DrawEventArgs();
de.Type=ContentType.Icon;
de.IsCancel=false;
de.Bounds=new Rectangle(iconx,y,20,20);
de.Content=img;
de.Config=_ccfg;
BeforeDrawContent(this,de);
if(!de.IsCancel)
{
if(de.Content!=null)_g.DrawImage(de.Content as System.Drawing.Image,de.Bounds.X,de.Bounds.Y);
}
}else
{
if(img!=null)_g.DrawImage(img,iconx,y);
}
iconx+=w+4;
}
}
/// <summary>
/// When Format is set, the value is parsed as a decimal and reformatted, so "3.5" with "0.00"
/// becomes "3.50"; a parse failure keeps the raw text. IsShowNo prefixes a one-based number, so
/// Index 0 gives "1.".
/// </summary>
private string GetLabelText(Graphics _g,ContentItemConfig _ccfg)
{
String val=Microsoft.Common.Entity.GetValue<String>(Data,_ccfg.DisplayMember);
if(string.IsNullOrEmpty(val))return "";
if(!string.IsNullOrEmpty(_ccfg.Format))
{
try
{
val=decimal.Parse(val).ToString(_ccfg.Format);
}catch{}
}
val=(_ccfg.Prefix==null?"":_ccfg.Prefix)+val;
if(string.IsNullOrEmpty(val))return "";
if(!string.IsNullOrEmpty(_ccfg.Tail))val+="元";
if(_ccfg.IsShowNo)val=(Index+1)+"."+val;
return val;
}
/// <summary>
/// Adds each known icon's width plus 4. For example, keys "a,b" with two 16-pixel icons give 40.
/// </summary>
private int GetItemIconsWidth(ContentItemConfig _ccfg)
{
if(Data==null||string.IsNullOrEmpty(_ccfg.IconMember)||IconList==null)return 0;
string icons=Microsoft.Common.Entity.GetValue<string>(Data,_ccfg.IconMember);
if(string.IsNullOrEmpty(icons))return 0;
string[] splits=icons.Split(',');
int w=0;
foreach(string key in splits)
{
if(!IconList.Images.ContainsKey(key))continue;
Image img=IconList.Images[key];
w+=img.Width+4;
}
return w;
}
/// <summary>
/// Only NumericUpDownUC children are recoloured, to match the checked or normal background.
/// </summary>
private void RefreshChild()
{
DefaultViewItemConfig cfg=ItemConfig;
Color bkColor=Checked?cfg.CheckedBackColor:cfg.BackColor;
foreach(Control item in m_activeItems.Values)
{
if(item is Microsoft.WinControls.ListView.NumericUpDownUC)
{
NumericUpDownUC num=item as NumericUpDownUC;
num.ButtonBackColor=bkColor;
num.Refresh();
}
}
}
/// <summary>
/// Measures with wrapping at the rect's width. For example, rect height 30 and text height 14 give
/// an offset of 8; text taller than the rect gives 0.
/// </summary>
private int GetTextMiddleY(Graphics _g,Rectangle _rect,Font _font,string _text)
{
SizeF size=_g.MeasureString(_text,_font,_rect.Width);
if(_rect.Height>size.Height)
{
return(int)(_rect.Height-size.Height)/2;
}
return 0;
}
/// <summary>
/// Adds the Width of every non-auto-fill content item of any type; items with zero width add
/// nothing.
/// </summary>
private int GetFixedWidth()
{
int fixedw=0;
foreach(ContentItemConfig config in ItemConfig.ContentItems)
{
if(!config.IsAutoFillWidth)
{
fixedw+=config.Width;
}
}
return fixedw;
}
/// <summary>
/// Text wraps at icc width minus 4, and 2 is added to the width. If the item is not auto-size, the
/// height becomes the config Height, or all of icc when that is 0, and the width is raised to at
/// least the config Width. For example, measured 50x14 with Width 80, Height 0 and icc height 100
/// gives 80x100.
/// </summary>
public SizeF GetTextSize(Graphics _g,ContentItemConfig _ccfg,string _text)
{
Rectangle icc=this.icc;
Font font=_ccfg.Font==null?this.Font:_ccfg.Font;
SizeF fontSize=_g.MeasureString(_text,font,icc.Width-4);
fontSize.Width+=2;
if(!_ccfg.IsAutoSize)
{
fontSize.Height=_ccfg.Height==0?icc.Height:_ccfg.Height;
if(_ccfg.Width>fontSize.Width)fontSize.Width=_ccfg.Width;
}
return fontSize;
}
}
}
}
}
