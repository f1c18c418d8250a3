using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Designers.PropertyGrid
{
	#region PropertyGridEx

	/// <summary>
	/// 重新定义了系统提供的PropertyGrid控件，增加了类别显示顺序记忆功能，默认按字母顺序排序
	/// </summary>
	public class PropertyGridEx : System.Windows.Forms.PropertyGrid
	{
		#region 成员变量

		// 旧的排序方式
		private PropertySort m_oldSort;

		// 是否已经排序
		private bool m_isSorted = true;

		#endregion

		#region 引用WIN32接口

		/// <summary>
		/// 获取指定窗口的显示内容的句柄
		/// </summary>
		/// <param name="hWnd">窗口句柄</param>
		/// <returns></returns>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern IntPtr GetWindowDC(IntPtr hWnd);

		/// <summary>
		/// 释放句柄
		/// </summary>
		/// <param name="hWnd">要释放的句柄的窗口的句柄</param>
		/// <param name="hDC">要释放的句柄</param>
		/// <returns></returns>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

		#endregion

		#region 公共属性

		/// <summary>
		/// 处理命令键。
		/// </summary>
		[Browsable(false)]
		public bool IsProcessing { get; set; }

		#endregion

		#region 构造函数

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public PropertyGridEx()
		{
		}

		#endregion

		#region 属性变更

		/// <summary>
		/// 重设排序方式
		/// </summary>
		/// <param name="e">变化的参数</param>
		protected override void OnSelectedObjectsChanged(EventArgs e)
		{
			// Clears the sorted flag so the next paint reorders categories for the new selection,
			// and saves the caller's sort mode so it can be restored after that reorder.
			base.OnSelectedObjectsChanged(e);

			// A selection made before the saved mode was restored keeps the mode saved before it,
			// not the forced one.
			if (m_isSorted) m_oldSort = PropertySort;
			m_isSorted = false;
			// Categorized mode is forced here because the category reorder in SortCategories only
			// makes sense when entries are grouped by category.
			// 使用按类别排序方式
			PropertySort = PropertySort.CategorizedAlphabetical;
		}

		#endregion

		#region 处理键盘事件

		/// <summary>
		/// 处理键盘事件
		/// </summary>
		/// <param name="_msg">消息参数</param>
		/// <param name="_keyData">按键参数</param>
		/// <returns>True表示需要处理，False表示不需要处理</returns>
		protected override bool ProcessCmdKey(ref Message _msg, Keys _keyData)
		{
			IsProcessing = true;
			// Keys flags format as e.g. "Tab, Shift"; removing spaces and lowering case gives the
			// "tab,shift" form the cases below match.
			string key = _keyData.ToString().Replace(" ", "").ToLower();
			bool process = false;
			if (base.SelectedGridItem != null)
			{
				switch (key)
				{
					// Tab moves forward exactly like Down; Shift+Tab is swallowed without moving.
					case "tab":
						process = Skip("down");
						break;
					case "tab,shift":
						process = true;
						break;
					case "up":
						process = Skip(key);
						break;
					case "down":
						process = Skip(key);
						break;
					case "left":
					case "right":
						{
							// Left and Right reach the base grid only on non-category entries, so
							// they can edit text or expand values there; on a category row they
							// are swallowed.
							if (base.SelectedGridItem != null && base.SelectedGridItem.GetType().Name != "CategoryGridEntry")
							{
								process = false;
							}
							else
							{
								process = true;
							}
						}
						break;
				}
			}
			// Only swallowed keys get their result cleared; the device context is taken and
			// released in pairs, on Windows only (Mono has no user32 to take it from).
			if (process && System.Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				IntPtr hDC = GetWindowDC(_msg.HWnd);
				if (hDC.ToInt32() != 0)
				{
					_msg.Result = IntPtr.Zero;
					ReleaseDC(_msg.HWnd, hDC);
				}
			}
			// IsProcessing stays true briefly after the key, so other code can tell a selection
			// change came from the keyboard.
			UIAssistor.AsyncSetObjectValue(this, "IsProcessing", false, 200);
			// Returning true stops the base grid from also handling a key that Skip already
			// handled.
			return process || base.ProcessCmdKey(ref _msg, _keyData);
		}

		#endregion

		#region 重绘

		/// <summary>
		/// 重绘
		/// </summary>
		/// <param name="pevent">绘画参数</param>
		protected override void OnPaint(PaintEventArgs pevent)
		{
			// Reordering happens after the base paint because the grid builds its entries only
			// when they are first shown, so they may not exist earlier.
			base.OnPaint(pevent);

			// 判断是否需要重新排序
			if (!this.m_isSorted)
			{
				this.SortCategories();
			}
		}

		#endregion

		#region 排序方式

		/// <summary>
		/// 按制定的类别排序属性栏目
		/// </summary>
		private void SortCategories()
		{
			// 如果没有选择类，则直接返回
			if (this.SelectedObject == null) return;

			// 获取类别集合
			object obj = Entity.GetValue<object>(this.SelectedObject, "Categorys");

			// The selected object supplies a "Categorys" list; without one, no reorder is done
			// and the saved sort mode is restored.
			if (obj == null)
			{
				this.PropertySort = m_oldSort;
				this.m_isSorted = true;
				return;
			}

			// 类别集合
			List<string> _list = obj as List<string>;

			//折叠所有的节点
			this.CollapseAllGridItems();

			//获取PropertyGrid控件隐藏的字段
			System.Reflection.FieldInfo _field = typeof(System.Windows.Forms.PropertyGrid).GetField("currentPropEntries", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			// Private framework fields are read by name through reflection; if a name is missing,
			// the method quits and leaves the order untouched.
			if (_field == null) return;

			// 获取属性列
			System.Windows.Forms.GridItemCollection _items = _field.GetValue(this) as GridItemCollection;

			//按照类别的顺序排序属性
			GridItem[] _result = _items.Cast<GridItem>().OrderBy(t => _list.IndexOf(t.Label)).ToArray();

			// 获取隐藏的属性集合
			_field = _items.GetType().GetField("entries", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			// The sort is stable, so a category absent from the list gets IndexOf -1 and sorts
			// ahead of all listed ones, keeping its own relative order. Example: list {B,A},
			// entries A,C,B give C,B,A.
			if (_field == null) return;

			// 重新设置属性
			_field.SetValue(_items, _result);

			//展开所有的节点
			this.ExpandAllGridItems();

			//还原原来的排序方式
			this.PropertySort = m_oldSort;

			// 标识为已经排序，以免下次重绘的时候重复进行排序操作
			this.m_isSorted = true;
		}

		#endregion

		#region 支持Up和Down键的处理
		/// <summary>
		/// 跳转到下一个可显示的属性项次
		/// </summary>
		/// <param name="_key">方向键</param>
		/// <returns>是否已经跳转</returns>
		private bool Skip(string _key)
		{
			// 获取当前选中的属性
			GridItem selectedItem = base.SelectedGridItem;

			// 待选择的属性
			GridItem nextItem = null;

			switch (_key)
			{
				case "down":
					// 获取下一节点
					nextItem = this.GetNextItem(selectedItem);
					break;
				case "up":
					// 获取上一节点
					nextItem = this.GetPreviousItem(selectedItem);
					break;
			}

			// 如果可以继续，则跳转
			if (nextItem != null)
			{
				// 跳转到指定的属性项
				base.SelectedGridItem = nextItem;
				// Skip returns true even when no move is possible, so at either end of the list
				// the key is consumed and the selection stays put.
				this.Focus();
			}

			// 已经处理下一步
			return true;
		}

		/// <summary>
		/// 获取前一个属性
		/// <remarks>取同一个目录下的前一个属性，如果没有，则返回当前属性的目录</remarks>
		/// </summary>
		/// <param name="_item">当前森属性</param>
		/// <returns>需要跳转到的属性</returns>
		private GridItem GetPreviousItem(GridItem _item)
		{
			// The parent is dereferenced without a null check, so the selected item must have a
			// parent; category and property rows always sit under the grid root.
			GridItem parent = _item.Parent;
			GridItemCollection brothers = parent.GridItems;
			int index = 0;
			for (int i = 0; i < brothers.Count; i++)
			{
				if (brothers[i] == _item)
				{
					index = i;
					break;
				}
			}
			// 兄弟节点
			if (index > 0)
			{
				// Stepping up into an expanded sibling lands on its deepest visible last
				// descendant, matching the on-screen order.
				return GetLastVisibleNode(brothers[index - 1]);
			}
			else if (_item.GridItemType.ToString() != "Category")
			{
				// 目录
				return parent;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 获取当前节点的最后一个子节点
		/// </summary>
		/// <param name="_item">属性项</param>
		/// <returns>属性项的最后一个可见子节点</returns>
		private GridItem GetLastVisibleNode(GridItem _item)
		{
			// Collapsed or childless items are their own last visible row.
			if (_item.GridItems == null || _item.GridItems.Count == 0 || !_item.Expanded)
			{
				return _item;
			}
			else
			{
				// 取最后一个子节点
				GridItem lastChild = _item.GridItems[_item.GridItems.Count - 1];
				return this.GetLastVisibleNode(lastChild);
			}
		}

		/// <summary>
		/// 跳转到下一个可见属性
		/// <list>
		/// <item>如果有子节点，则取子节点的第一个</item>
		/// <item>如果没有子节点或者没有展开，则取父节点的下一个节点属性，如果没有，则进入父节点的继续查找</item>
		/// </list>
		/// </summary>
		/// <param name="_item">当前选中的属性项</param>
		/// <returns>下一个可见属性项</returns>
		private GridItem GetNextItem(GridItem _item)
		{
			//如果有子节点且展开，则取第一个子节点
			if (_item.GridItems != null && _item.GridItems.Count > 0 && _item.Expanded)
			{
				return _item.GridItems[0];
			}
			// When this item is the last child, the search climbs through GetNextSiblingItem
			// until an ancestor has a next sibling.
			GridItem parent = _item.Parent;
			GridItemCollection brothers = parent.GridItems;
			int index = 0;
			for (int i = 0; i < brothers.Count; i++)
			{
				if (brothers[i] == _item)
				{
					index = i;
					break;
				}
			}
			// 兄弟节点
			if (index < brothers.Count - 1)
			{
				return brothers[index + 1];
			}
			else
			{
				// 到下一个目录节点
				return this.GetNextSiblingItem(parent);
			}
		}

		/// <summary>
		/// 获取下一个属性项
		/// </summary>
		/// <param name="_item"></param>
		/// <returns></returns>
		private GridItem GetNextSiblingItem(GridItem _item)
		{
			GridItem parent = _item.Parent;
			// Only the root has no parent, so passing the end of the whole grid yields null and
			// the selection stays put.
			if (parent == null)
			{
				return null;
			}
			GridItemCollection brothers = parent.GridItems;
			int index = 0;
			for (int i = 0; i < brothers.Count; i++)
			{
				if (brothers[i] == _item)
				{
					index = i;
					break;
				}
			}
			// 兄弟节点
			if (index < brothers.Count - 1)
			{
				return brothers[index + 1];
			}
			else
			{
				return this.GetNextSiblingItem(parent);
			}
		}
		#endregion
	}

	#endregion
}
