using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace DrasaNix
{
	/// <summary>
	/// Definition of ComboBox.
	/// </summary>
	public class ComboBox : ToolTipControl
	{
		#region Constructor, Destructor

		public ComboBox()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.Opaque, false);
			BackColor = Color.Transparent;

			container = new DropDownContainer();
			
			activationListener = new ActivationListener(this);
			isDictionaryReady = false;

			container.Control.Click += new EventHandler(Control_Click);
			container.Control.MouseUp += new MouseEventHandler(Control_MouseUp);
			container.Control.KeyDown += new KeyEventHandler(Control_KeyDown);
			
			MaxDropDownItems = 8;
			SelectedIndex = -1;
			
			_styleFocused.BorderColor = Color.FromArgb(100, 126, 190);
		}
		
		protected override void Dispose( bool disposing )
		{
			container.Dispose();
			base.Dispose( disposing );
		}		
		#endregion

		#region Fields
		
		// Fields
		private int _maxDropDownItems;
		private int _selectedIndex;
		private bool _droppedDown;
		private bool _pressed;
		private bool _error;
		private int itemWidth;
		private DropDownContainer container;
		private ActivationListener activationListener;
		private ToolTip error;
		private bool isDictionaryReady;
		private string _selectedKey;
		private Color _backColor = Color.White;
		private StyleDropDownProperty _styleNormal = new StyleDropDownProperty();
		private StyleDropDownProperty _styleFocused = new StyleDropDownProperty();
		private StyleDropDownProperty _styleDisabled = new StyleDropDownProperty();
		private StyleDropDownProperty _styleError = new StyleDropDownProperty();
		private Dictionary<string, ImageComboItem> itemKeys = new Dictionary<string, ImageComboItem> ();
		private Rectangle ButtonRectangle = new Rectangle(0,0,0,0);
		private Corners _corners = DefaultControlValues.Corners;
		
		#endregion
		
		private Dictionary<string, ImageComboItem> ItemKeys 
		{
			get
			{
				LoadDictionary();
				return itemKeys;
			}
		}
		
		/// <summary>
		/// Gets a value indicating whether the control has input focus.
		/// </summary>
		public override bool Focused 
		{
			get
			{
				return base.Focused;
			}
		}
		
		#region Properties

		// Make Events to DesignerHost
		public event EventHandler SelectedIndexChanged;

		/// <summary>
		/// Gets or sets the maximum number of items to be shown in the drop-down list of combobox
		/// </summary>
		public int MaxDropDownItems
		{
			get { return _maxDropDownItems; }
			set { _maxDropDownItems = value; }
		}

		/// <summary>
		/// Get or selects the current selected item in the combobox control.
		/// </summary>
		public object SelectedItem
		{
			get { return container.Control.SelectedItem; }
			set
			{
				if(container.Control.SelectedItem != value && value != null)
				{
					SelectedIndex = container.Control.Items.IndexOf(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets index specifying currently selected item in the combobox control ranging from 0 to the number of items -1.
		/// -1 means nothing selected.
		/// </summary>
		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				if(_selectedIndex != value)
				{
					if (Items.Count <= value || (value >= 0 && Items[value] is SeparatorItem))
					{
						_selectedIndex = -1;
					}
					else
					{
						_selectedIndex = value;
						container.Control.SelectedIndex = _selectedIndex;
						OnSelectedIndexChanged(new EventArgs());
						if (Error) 
						{
							ClearError();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Gets the number of item in the combobox control
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ItemCount
		{
			get {return container.Control.Items.Count;}
		}
		
		/// <summary>
		/// Gets wheter or not drop-down list is currently dropped down.
		/// </summary>
		public bool DroppedDown
		{
			get { return _droppedDown; }
			set 
			{ 
				if(_droppedDown != value)
				{
					_droppedDown = value;
					if(value)
					{
						ShowDropDown();
					}
					else
					{
						HideDropDown();
					}
				}
			}
		}
		
		/// <summary>
		/// Determinates if combo-box is pressed
		/// </summary>
		private bool Pressed
		{
			get
			{
				return _pressed;
			}
			set
			{
				_pressed = value;
			}
		}
		
		/// <summary>
		/// The collection of items in combobox.
		/// </summary>
		[Localizable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor(typeof(ImageList.ImageComboItemEditor),
		typeof(System.Drawing.Design.UITypeEditor))]
		public ListBox.ObjectCollection Items
		{
			get{return container.Control.Items;}
		}
		
		/// <summary>
		/// Gets or sets the currently selected text in the combo-box.
		/// </summary>
		public override string Text 
		{ 
			get
			{
				if(SelectedIndex != -1)
				{	
					return (container.Control.Items[SelectedIndex] as ImageComboItem).Item;
				}
				else
				{	
					return string.Empty;
				}
			}
			set 
			{ 
				SelectedIndex = container.Control.FindString(value);
				if(SelectedIndex == -1)			
				{
					base.Text = string.Empty;
				}
				else
				{
					base.Text = value;
				}
			}
		}
		
		/// <summary>
		/// Font of control
		/// </summary>
		public override Font Font 
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
		
		/// <summary>
		/// Gets the key of the currenty selected item in the combobox control
		/// </summary>
		public string SelectedKey
		{
			get
			{
				if(SelectedIndex != -1)		
				{
					return (container.Control.Items[SelectedIndex] as ImageComboItem).Key;
				}
				else						
				{
					return string.Empty;
				}
			}
		}
		
		/// <summary>
		/// Indicates that ocntrol has error.
		/// </summary>
		protected bool Error
		{
			get
			{
				return _error;
			}
			set
			{
				_error = value;
				Invalidate();
			}
		}

		[
		Category("Appearance"),
		Bindable(true),
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Localizable(false)]
		/// <summary>
		/// Gets or sets the style of control in normal state.
		/// </summary>
		public StyleDropDownProperty StyleNormal
		{
			get
			{
				return _styleNormal;
			}
			set
			{
				_styleNormal = value;
				Invalidate();
			}
		}
		
		[
		Category("Appearance"),
		Bindable(true),
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Localizable(false)]
		/// <summary>
		/// Gets or sets the style of control in disabled state.
		/// </summary>
		public StyleDropDownProperty StyleDisabled
		{
			get
			{
				return _styleDisabled;
			}
			set
			{
				_styleDisabled = value;
				Invalidate();
			}
		}
		
		[
		Category("Appearance"),
		Bindable(true),
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Localizable(false)]
		/// <summary>
		/// Gets or sets the style of control in focused state.
		/// </summary>
		public StyleDropDownProperty StyleFocused
		{
			get
			{
				return _styleFocused;
			}
			set
			{
				container.Style(value);
				_styleFocused = value;
				Invalidate();
			}
		}
		
		[
		Category("Appearance"),
		Bindable(true),
		NotifyParentProperty(true),
		RefreshProperties(RefreshProperties.All),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Localizable(false)]
		/// <summary>
		/// Gets or sets the style of control in error state.
		/// </summary>
		public StyleDropDownProperty StyleError
		{
			get
			{
				return _styleError;
			}
			set
			{
				_styleError = value;
				Invalidate();
			}
		}

		[Browsable(false)]
		protected override Cursor DefaultCursor
		{
			get { return Cursors.Hand; }
		}
		
		[Bindable(false),
		Browsable(false),DefaultValue(typeof(Color),"Transparent"),
		Localizable(false)]
		/// <summary>
		/// BackColor
		/// </summary>
		public override System.Drawing.Color BackColor
		{
			get	{	return base.BackColor; }
			set { base.BackColor = value;
			}
		}

		#endregion

		#region Events

		#region OnSelectedIndexChanged
		/// <summary>
		/// Rises OnSelectedIndexChanged
		/// </summary>
		protected virtual void OnSelectedIndexChanged (EventArgs e)
		{
			if (SelectedIndex > -1) 
			{
				base.Text = SelectedItem.ToString();
				_selectedKey = (SelectedItem as ImageComboItem).Key;
			} 
			else
			{
				_selectedKey = string.Empty;
			}
		  
			if (SelectedIndexChanged != null)
			{
				// Invokes the delegates. 
				SelectedIndexChanged(this, e);
			}

			Invalidate();
		}
		#endregion
		
		#region Control_KeyDown
		/// <summary>
		/// Rises OnKeyDown from internal listbox to let pass events OnSelectedIndexChanged when combo is focused.
		/// </summary>
		private void Control_KeyDown(object sender, KeyEventArgs e)
		{
			// Raise the Control.KeyDown event. 
			OnKeyDown(e);
			Focus();
		}
		#endregion
		
		#region Control_MouseUp
		// The mouse cannot select into SeparatorItem
		private void Control_MouseUp(object sender, MouseEventArgs e)
		{
			ImageList img = sender as ImageList;
			int topindex = container.Control.TopIndex;
			
			if (img.SelectedItem is SeparatorItem) 
			{
				img.SelectedIndex = _selectedIndex;
				container.Control.TopIndex = topindex;
			}
		}
		#endregion

		#region Control_Click
		/// <summary>
		/// Manage CLICK on the item
		/// </summary>
		private void Control_Click(object sender, EventArgs e)
		{
			if (!((sender as ImageList).SelectedItem is SeparatorItem))
			{
				SelectedIndex = (sender as ImageList).SelectedIndex;
				DroppedDown = false;
			}
		}
		#endregion
		
		#region OnLeave
		protected override void OnLeave(EventArgs e)
		{
			DroppedDown = false;
			base.OnLeave (e);
			Invalidate(ClientRectangle);
		}
		#endregion
		
		#region ComboBox_LostFocus
		/// <summary>
		/// By losing focus will container drop down.
		/// </summary>
		protected void ComboBox_LostFocus(object sender,  EventArgs e)
		{
			DroppedDown = false;
		}
		#endregion
		
		#region OnEnter
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter (e);
			Invalidate(ClientRectangle);
		}
		#endregion
		
		#region OnEnabledChanged
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);
		}
		#endregion
		
		#region OnResize
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
		}
		#endregion

		#endregion

		public struct ShadowGradient
		{
			public Color BeginColor;
			public Color EndColor;
		}
		
		#region GetPath
		/// <summary>
		/// Return GraphicsPath od edited shape that wil fit into control with no initial round corner
		/// </summary>
		private System.Drawing.Drawing2D.GraphicsPath GetPath(int width, int height)
		{
			System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
			Point[] points;
			if (Error)
			{
				points = new Point[] {
					new Point(3,1),
					new Point(width - 19, 1),
					new Point(width - 20, 1),
					new Point(width - 20, height-2),
					new Point(width - 20, height-2),
					new Point(3, height-2),
					new Point(3, height-2),
					new Point(1, height-4),
					new Point(1, height-4),
					new Point(1, 3),
					new Point(1, 3),
					new Point(3, 1)};
			}
			else	
			{
				points = new Point[] {
					new Point(3,1),
					new Point(width - 4, 1),
					new Point(width - 4, 1),
					new Point(width - 2, 3),
					new Point(width - 2, 3),
					new Point(width - 2, height-4),
					new Point(width - 2, height-4),
					new Point(width - 4, height - 2),
					new Point(width - 4, height - 2),
					new Point(3, height - 2),
					new Point(3, height - 2),
					new Point(1, height-4),
					new Point(1, height-4),
					new Point(1, 3),
					new Point(1, 3),
					new Point(3, 1)};
			}
			gp.AddLines(points);
			return gp;
		}
		#endregion
		
		#region OnClick
		protected override void OnClick(EventArgs e)
		{
			Focus();
			base.OnClick (e);
		}
		#endregion
		
		#region OnMouseClick
		protected override void OnMouseClick(MouseEventArgs e)
		{
			if (Error) 
			{
				ClearError();
				Focus();
			}
			base.OnMouseClick (e);
		}
		#endregion
		
		#region OnMouseDown
		protected override void OnMouseDown(MouseEventArgs e)
		{
			Pressed = ButtonRectangle.Contains(e.X, e.Y);
			Invalidate(ButtonRectangle);

			DroppedDown = !DroppedDown;
			Focus();
		}
		#endregion
		
		#region OnMouseUp
		protected override void OnMouseUp(MouseEventArgs e)
		{
			Pressed = false;
			Invalidate(ButtonRectangle);
		}
		#endregion
		
		#region OnKeyDown
		/// <summary>
		/// This event let row up and down with arrow-keys.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			int NewIndex;
			if (e.KeyCode == Keys.Up)
			{	
				if(SelectedIndex > 0)
				{	
					NewIndex = FindNotSeparator((SelectedIndex - 1), false);
					if (NewIndex != -1) 	
					{
						SelectedIndex = NewIndex;
					}
					else if (SelectedIndex == 1)
					{
						container.Control.TopIndex = 0;
					}
				}
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Down)
			{	
				if(SelectedIndex < Items.Count - 1)
				{	
					NewIndex = FindNotSeparator((SelectedIndex + 1), true);
					if (NewIndex != -1) 
					{
						SelectedIndex = NewIndex;
					}
					else if (SelectedIndex == container.Control.Items.Count - 2)
					{
						container.Control.TopIndex = 
							container.Control.Items.Count - MaxDropDownItems;
					}
				}
				e.Handled = true;
			}
			base.OnKeyDown (e);
		}
		#endregion
		
		#region IsInputKey
		protected override bool IsInputKey(Keys keyData)
		{
			if (keyData ==  Keys.Up || keyData == Keys.Down) return true;
			return base.IsInputKey (keyData);
		}
		#endregion
		
		#region OnPaint
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics.Optimize(e);

			StyleDropDownProperty style = GetCurrentStyle();

			bool DrawInnerButton = (style.GradientStyle != GradientStyle.Flat);

			Rectangle rect = Graphics.ControlGetBackground(Size, style.BorderWidth, DrawInnerButton); 

			int nOffset = ((DrawInnerButton) ? 1 : 0) + style.BorderWidth;
			int nButtonSize = Height - ((nOffset + 1) * 2) - 1;

			// grafický objekt area comboboxu

			using (SolidBrush back = new SolidBrush(style.BackColor))
			using (System.Drawing.Drawing2D.GraphicsPath backPath = Graphics.GetRoundedRectanglePath(rect, Corners))
				e.Graphics.FillPath(back, backPath);

			// border
			Graphics.ControlDrawBorder(e, Size, Corners, style.BorderColor, style.BorderWidth, DrawInnerButton);
			
			// Icon + Items text
			Image textimage = null;

			Rectangle textRect = new Rectangle(nOffset + DefaultControlValues.TextPadding, nOffset, Width - (nOffset * 2 + nButtonSize), Height - nOffset * 2);
			if ((_selectedIndex != -1)) textimage = (Items[_selectedIndex] as ImageComboItem).Image;
			string text = Text;

			StringFormat lsf = Graphics.SetStringFormat(ContentAlignment.MiddleLeft);
			lsf.FormatFlags = StringFormatFlags.NoWrap;
			lsf.Trimming = StringTrimming.EllipsisCharacter;
			
			Graphics.DrawString(e, text, style.Font, style.TextColor, textRect, lsf);
			lsf.Dispose();

			// icon error or triangle
			if (Enabled && Error) 
			{
				Graphics.DrawErrorIcon(e, Width - nOffset - 20, (Height - 16) / 2, _styleError.BorderColor);
			}
			if (!Error) 
			{
				Rectangle RectTriangle = new Rectangle(Width - (nOffset + nButtonSize + 2), nOffset + 1, nButtonSize, nButtonSize);
				Corners RectCorn = new Corners( this.Corners.TopLeft - 1, 
												this.Corners.TopRight - 1, 
												this.Corners.BottomLeft - 1, 
												this.Corners.BottomRight - 1);
				System.Drawing.Drawing2D.GraphicsPath RectPath = Graphics.GetRoundedRectanglePath(RectTriangle, RectCorn);

				if (DrawInnerButton)
				{	
					System.Drawing.Drawing2D.LinearGradientBrush g2 = null;
					if (Enabled)
					{
						g2 = new System.Drawing.Drawing2D.LinearGradientBrush(RectTriangle, Color.FromArgb(225, 234, 254), Color.FromArgb(182, 206, 245), 90);
					}
					else
					{
						g2 = new System.Drawing.Drawing2D.LinearGradientBrush(RectTriangle, Color.FromArgb(225, 234, 234), Color.FromArgb(202, 226, 255), 90);
					}
					e.Graphics.FillPath(g2, RectPath);
					g2.Dispose();
					Graphics.DrawBorder(e, RectPath, Color.FromArgb(183, 202, 245), 1);
					RectTriangle = new Rectangle(RectTriangle.X + 1, RectTriangle.Y + 1, RectTriangle.Width - 2, RectTriangle.Height - 2);
					RectCorn = new Corners(RectCorn.TopLeft - 1, RectCorn.TopRight -1, RectCorn.BottomLeft - 1, RectCorn.BottomRight - 1);
					using (System.Drawing.Drawing2D.GraphicsPath innerPath = Graphics.GetRoundedRectanglePath(RectTriangle, RectCorn))
						Graphics.DrawBorder(e, innerPath, Pens.White);
				}
				RectPath.Dispose();
				// arrow 
				Graphics.DrawTriangle(e, ArrowDirection.Down, style.BorderColor, RectTriangle.X + (nButtonSize - 9) / 2, RectTriangle.Y + (nButtonSize - 5) / 2);
			}
		}
		#endregion

		#region LoadDictionary
		/// <summary>
		/// Call this to fill keys for the items in the combobox control.
		/// </summary>
		private void LoadDictionary()
		{
			if (!isDictionaryReady)
			{
				for (int i = 0; i < ItemCount; i++)
				{
					ImageComboItem item = (ImageComboItem)container.Control.Items[i];
					if (!itemKeys.ContainsKey(item.Key)) itemKeys.Add(item.Key, item);

					int width;
					using (System.Drawing.Graphics graphics = CreateGraphics())
						width = GetStringWidth(graphics, item.Item, GetCurrentStyle().Font) + 10;
					if (width > this.Width + 200) width = this.Width + 200;
					if (width > itemWidth) itemWidth = width;
				}
				isDictionaryReady = (ItemCount != 0);
			}
		}
		#endregion
		
		#region ShowDropDown
		public void ShowDropDown()
		{
			// Connects items with dictionary :) 
			LoadDictionary();
			
			// Dropdown location
			Point location = Parent.PointToScreen(Location);
			Focus();
			
			int nY = location.Y;
			int nH = Height;
			int nLine; if (_styleFocused.GradientStyle == GradientStyle.Flat) nLine = 0; else nLine = 1;
			location.Y = nY + (nH - nLine);
			location.X +=2;
			
			FindForm().LostFocus += new EventHandler(ComboBox_LostFocus);

			container.Location = location;

			Form f = FindForm();
			f.AddOwnedForm(container);

			activationListener.AssignHandle(f.Handle);

			if (container.Control.Items.Count > MaxDropDownItems) 
			{
				container.Height = (container.Control.ItemHeight) * MaxDropDownItems + 3;
			}
			else if(container.Control.Items.Count > 0)
			{
				container.Height = (container.Control.ItemHeight) * container.Control.Items.Count + 3;
			}
			else
			{
				container.Height = (container.Control.ItemHeight) + 3;
			}

			if (itemWidth < this.Width - 4)
			{
				container.Width = this.Width - 4;
			}
			else
			{
				container.Width = itemWidth;
			}
			
			container.Control.SelectedIndex = SelectedIndex;

			container.Style(_styleFocused);
			container.ShowDropDown();

			_droppedDown = true;

			f.Move += new EventHandler(ComboBox_Move);
		}

		private void ComboBox_Move(object sender, EventArgs e)
		{
			HideDropDown();
		}
		#endregion
		
		#region HideDropDown
		protected virtual void HideDropDown()
		{
			container.HideDropDown();

			Form owner = FindForm();
			owner.RemoveOwnedForm(container);

			activationListener.ReleaseHandle();
			
			_droppedDown = false;

			FindForm().LostFocus -= new System.EventHandler(ComboBox_LostFocus);
			owner.Move -= new EventHandler(ComboBox_Move);
		}
		#endregion
		
		#region AddItem
		/// <summary>
		/// Adds item to combobox control.
		/// </summary>
		/// <param name="item">Content of menuItem</param><br>
		public void AddItem(string item)
		{
			AddItem (item, string.Empty);
		}
	
		/// <summary>
		/// Adds item to combobox control.
		/// </summary>
		/// <param name="item">Content of menuItem</param><br>
		/// <param name="key">Key of menuItem</param><br>
		public void AddItem(string item, string key) 
		{
			AddItem(item, key, null);
		}
		
		public void AddItem(string item, string key, Image image) 
		{
			if (IsDisposed)
				return;

			int width;
			if (itemWidth != 300)
			{
				using (System.Drawing.Graphics graphics = CreateGraphics())
					width = GetStringWidth(graphics, item, GetCurrentStyle().Font);
				
				if (width > 300) 
				{
					width = 300;
				}
				if (width > itemWidth) itemWidth = width;
			}

			ImageComboItem _item = new ImageComboItem();
			_item.Item = item;
			_item.Key = (key == string.Empty) ? item : key;
			_item.Image = image;

			container.Control.Items.Add(_item);
			if (!itemKeys.ContainsKey(_item.Key)) itemKeys.Add(_item.Key, _item);
			isDictionaryReady = true;
		}
		
		/// <summary>
		/// Adds item to combobox control.
		/// </summary>
		/// <param name="item">ImageComboItem</param>
		public void AddItem(ImageComboItem item)
		{
			int width;
			if (itemWidth != 300)
			{
				using (System.Drawing.Graphics graphics = CreateGraphics())
					width = GetStringWidth(graphics, item.Item, GetCurrentStyle().Font);
				if (width > 300) width = 300;
				if (width > itemWidth) itemWidth = width;
			}

			container.Control.Items.Add(item);
			if (!itemKeys.ContainsKey(item.Key)) itemKeys.Add(item.Key, item);
			isDictionaryReady = true;
		}
		
		/// <summary>
		/// Adds item to combobox control.
		/// </summary>
		/// <param name="item">ImageComboItem</param>
		private void AddItem(ImageComboItem item, System.Drawing.Graphics graphics)
		{
			int width;
			if (itemWidth != 300)
			{
				width = GetStringWidth(graphics, item.Item, GetCurrentStyle().Font);
				if (width > 300) width = 300;
				if (width > itemWidth) itemWidth = width;
			}

			container.Control.Items.Add(item);
			if (!itemKeys.ContainsKey(item.Key)) itemKeys.Add(item.Key, item);
			isDictionaryReady = true;
		}
		
		public void AddSeparator(Color backColour)
		{
			AddSeparator(backColour, " ");
		}

		public void AddSeparator(Color backColour, string szLabel)
		{
			AddSeparator(backColour, szLabel, string.Empty);
		}

		public void AddSeparator(Color backColour, string szLabel, string szKey)
		{
			AddSeparator(backColour, szLabel, szKey, null);
		}

		public void AddSeparator(Color backColour, string szLabel, string szKey, Image img) 
		{
			int width;
			using (System.Drawing.Graphics graphics = CreateGraphics())
				width = GetStringWidth(graphics, szLabel, GetCurrentStyle().Font);

			if (width > 300) width = 300;
			if (width > itemWidth) itemWidth = width;

			SeparatorItem _item = new SeparatorItem();
			_item.Item = szLabel;
			_item.Key = (szKey == string.Empty) ? szLabel : szKey;
			_item.Image = img;
			_item.BackColour = backColour;

			container.Control.Items.Add(_item);
			if (!itemKeys.ContainsKey(_item.Key)) itemKeys.Add(_item.Key, _item);
			isDictionaryReady = true;
		}
		
		/// <summary>
		/// Adds items to combobox control
		/// </summary>
		/// <param name="items">Array of strings</param>
		public void AddRange(string[] items)
		{
			for (int i = 0; i < items.Length; i++)
			{
				AddItem(items[i], string.Empty);
			}
		}
		
		/// <summary>
		/// Adds items to combobox control
		/// </summary>
		/// <param name="items">Array of strings</param>
		/// <param name="keys">Array of keys</param>
		public void AddRange(string[] items, string[] keys)
		{
			for (int i = 0; i < items.Length; i++)
			{
				AddItem(items[i], keys[i]);
			}
		}
		
		/// <summary>
		/// Adds items to combobox control
		/// </summary>
		/// <param name="items">Array of strings</param>
		/// <param name="keys">Array of keys</param>
		/// <param name="images">Array of images</param>
		public void AddRange(string[] items, string[] keys, Image[] images)
		{
			for (int i = 0; i < items.Length; i++)
			{
				AddItem(items[i], keys[i], images[i]);
			}
		}

		/// <summary>
		/// Adds items to combobox control from serialized code
		/// </summary>
		/// <param name="items">Array of ImageComboItems</param>
		public void AddRange(ImageComboItem[] items)
		{
			System.Drawing.Graphics graphics = CreateGraphics();
			for (int i = 0; i < items.Length; i++)
			{
				AddItem(items[i], graphics);
			}
			graphics.Dispose();
		}
		#endregion

		#region Clear
		/// <summary>
		/// Clears the items in the control.
		/// </summary>
		public void Clear()
		{
			container.Control.Items.Clear();
			itemKeys.Clear();
			SelectedIndex = -1;
			itemWidth = 0;
		}
		#endregion

		#region DeleteItem
		/// <summary>
		/// Deletes item from ComboBox
		/// </summary>
		public void DeleteItem(int index)
		{
			SelectedIndex = -1;
			itemKeys.Remove((container.Control.Items[index] as ImageComboItem).Key);
			container.Control.Items.RemoveAt(index);
		}
		#endregion

		#region GetStringWidth
		internal int GetStringWidth(System.Drawing.Graphics graphics, string text, Font font)
		{
	     	StringFormat strFormat = new StringFormat();
	     	RectangleF rectF = new RectangleF(0, 0, 1000, 1000);
			CharacterRange[] characterRanges = {new CharacterRange(0, text.Length)};
			Region[] regions = new Region[1];
			
			strFormat.SetMeasurableCharacterRanges(characterRanges);
			regions = graphics.MeasureCharacterRanges(text, font, rectF, strFormat);
			rectF = regions[0].GetBounds(graphics);
			regions[0].Dispose();
			strFormat.Dispose();
			
			return (int)(rectF.Right + 4f);
	  	}		
		#endregion

		#region FindItem
		/// <summary>
		/// Returns index od item with the specified key, or -1 when no item has it.<br>
		/// </summary>
		/// <param name="Key">Key of item</param><br>
		/// <returns>Index of item</returns><br>
		public int FindItem(string key)
		{
			ImageComboItem item;
			return ItemKeys.TryGetValue(key, out item) ? container.Control.Items.IndexOf(item) : -1;
		}
		#endregion
		
		#region SelectItem
		/// <summary>
		/// Selects item with the specified key.<br>
		/// </summary>
		/// <param name="Key">Key of item</param><br>
		public void SelectItem(string key)
		{	
			if (key != null && ItemKeys.ContainsKey(key))
			{
				SelectedItem = ItemKeys[key];
				_selectedKey = key;
			}
			else
			{
				SelectedIndex = -1;
				_selectedKey = string.Empty;
			}
		}
		#endregion

		#region FindNotSeparator
		/// <summary>
		///  Returns index of the nearest item that is not SeparatorItem.
		///  If having reached the intended place SeparatorItem continues in the search
		///  in the direction down or up.
		/// </summary>
		/// <param name="start">Starting index</param>
		/// <param name="down">True as regards downwards, false on the contrary</param><br>
		/// <returns>Suitable index</returns>
		private int FindNotSeparator(int start, bool down)
		{
			int newIndex = -1;
			if (down)
			{
				for (int i = start; i < Items.Count; i++)
				{
					if (!(Items[i] is SeparatorItem))
					{
						newIndex = i;
						break;
					}
				}
			}
			else
			{
				for (int i = start; i >= 0; i--)
				{
					if (!(Items[i] is SeparatorItem))
					{
						newIndex = i;
						break;
					}
				}
			}
			return newIndex;
		}
		#endregion
		
		#region SetError
		/// <summary>
		/// Shows icon error, handles ToolTip, invalidate
		/// </summary>
		/// <param name="message">Message of ToolTip</param>
		public void SetError(string message)
		{
			if (error != null)
			{
				error.Dispose();
			}
			error = new ToolTip();
			error.AutoPopDelay = Int16.MaxValue;
			error.InitialDelay = 250;
			error.ReshowDelay = 250;
			error.ShowAlways = true;
			error.SetToolTip(this, message);
			Error = true;
			Invalidate();
		}
		#endregion
		
		#region ClearError
		/// <summary>
		/// Clear icon error, handles ToolTip, invalidate
		/// </summary>
		public void ClearError()
		{
			if (error != null)
			{
				error.Dispose();
			}
			Error = false;
		}
		#endregion
		
		#region GetCurrentStyle
		/// <summary>
		/// Return current style of control.
		/// </summary>
		private StyleDropDownProperty GetCurrentStyle()
		{
			StyleDropDownProperty current;
			if (!Enabled)
			{
				current = _styleDisabled;
			}
			else if (Focused) 
			{
				current = _styleFocused;
			}
			else if (Error)
			{
				current = _styleError;
			}
			else
			{
				current = _styleNormal;
			}
			return current;
		}			
		#endregion
	}
}
