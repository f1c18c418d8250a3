/*
 * Holds the look of a block: a title, two flags for auto-fill and initial expansion, and separate
 * header and body settings, each with its own height, colors and font. The block object owns one
 * header object and one body object, created when the block is constructed. Header and Body use
 * content serialization, so the Windows Forms designer writes their inner properties one by one
 * onto those existing objects instead of replacing them.
 */
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using Microsoft.WinControls.Base;

namespace Microsoft.WinControls.Composite.BaseBlock
{
	public class BlockConfigBase : PropertyBase
	{
		/// <summary>
		/// Blocks start collapsed unless this is set to true before use.
		/// </summary>
		bool m_isInitExpanded = false;
		string m_title = "";
		public BlockConfigBase()
		{
			
		}

		public string Title { 
			get { return this.m_title; } 
			set { this.m_title = value; } 
		}

		BlockHeaderConfig m_header = new BlockHeaderConfig();		
		/// <summary>
		/// Content visibility means generated code sets values such as Config.Header.Height on this
		/// instance, so a maintainer replacing Header at runtime drops any values the designer
		/// wrote into the old object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BlockHeaderConfig Header {
			get { return this.m_header; } set { m_header = value; } 
		}

		BlockBodyConfig m_body = new BlockBodyConfig();		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BlockBodyConfig Body {
			get { return this.m_body; } set { m_body = value; }
		}

		/// <summary> 设置块是否自动填充、单个块的时候开启 </summary>
		public bool IsAutoFill { get; set; }

		public bool IsInitExpanded {
			get { return this.m_isInitExpanded; }
			set { this.m_isInitExpanded = value; }
		}
	}

	public class BlockHeaderConfig : PropertyBase
	{
		public BlockHeaderConfig()
		{
			
		}
		/// <summary>
		/// The header defaults to 30 pixels high, while the body defaults to 35, so the two are not
		/// equal unless set.
		/// </summary>
		int m_height = 30;
		public int Height { 
			get { return this.m_height; } 
			set { this.m_height = value; } 
		}

		Color m_foreColor = Color.Black;
		public Color ForeColor { get { return this.m_foreColor; } set { this.m_foreColor = value; } }

		Color m_backColor = SystemColors.Control;
		public Color BackColor { get { return this.m_backColor; } set { this.m_backColor = value; } }

		Image m_backgroundImage;
		public Image BackgroundImage { get { return this.m_backgroundImage; } set { this.m_backgroundImage = value; } }
		
		/// <summary>
		/// Each header gets its own bold 10-point font instance rather than one shared across
		/// blocks.
		/// </summary>
		Font m_font = new Font("宋体", 10f, FontStyle.Bold);
		public Font Font { get { return this.m_font; } set { this.m_font = value; } }

		int m_indent;
		public int Indent { get { return this.m_indent; } set { this.m_indent = value; } }

		int m_offsetY;
		public int OffsetY { get { return this.m_offsetY; } set { m_offsetY = value; } }
	}

	public class BlockBodyConfig : PropertyBase
	{
		public BlockBodyConfig()
		{
			
		}

		/// <summary> 边框颜色 </summary>
		Color m_borderColor = Color.Silver;
		public Color BorderColor
		{
			get { return m_borderColor; }
			set { m_borderColor = value; }
		}


		/// <summary>
		/// The default body height is 35, which the generated code in the list controls writes back
		/// explicitly.
		/// </summary>
		int m_height = 35;
		public int Height
		{
			get { return m_height; }
			set { m_height = value; }
		}

		Color m_foreColor = Color.Black;
		public Color ForeColor
		{
			get { return m_foreColor; }
			set { m_foreColor = value; }
		}

		Color m_backColor = SystemColors.Control;
		public Color BackColor
		{
			get { return m_backColor; }
			set { m_backColor = value; }
		}

		Font m_font = new Font("宋体", 9f);
		public Font Font
		{
			get { return m_font; }
			set { m_font = value; }
		}
	}
}
