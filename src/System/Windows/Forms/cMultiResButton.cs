/*
 * Draws a PictureBox-based button whose look follows one of four states: normal, hover, pressed
 * and disabled. The mouse, focus and Enabled handlers set the flags isHovered, isDown and
 * isOtherButtonDown, copy the matching fore color, font, image and icon into the control, and
 * store visualState. OnPaint uses visualState as a frame index into horizontal strip images. These
 * are drawn either as fixed left and right caps around a stretched middle, or as one stretched
 * middle. The current icon and then the text are drawn on top, with the font shrunk to fit the
 * width. A click made with any mouse button other than the left one raises RightClick instead of
 * Click.
 */
namespace System.Windows.Forms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	public partial class cMultiResButton : PictureBox, IButtonControl
	{
		/// <summary>
		/// Value exposed through IButtonControl.DialogResult; this class only stores and returns
		/// it.
		/// </summary>
		private DialogResult dialogResult;

		/// <summary>
		/// Per-state images copied into the base Image when the state changes. For a null entry,
		/// depending on the handler, the image is left unchanged or falls back to normalImage.
		/// </summary>
		private Image hoverImage;

		private Image downImage;

		private Image normalImage;

		private Image disabledImage;

		/// <summary>
		/// Per-state text colors. Color.Empty marks an unset color, and the handlers then use
		/// normalForeColor instead.
		/// </summary>
		private Color normalForeColor;

		private Color downForeColor;

		private Color hoverForeColor;

		private Color disabledForeColor;

		/// <summary>
		/// Per-state fonts. A null entry makes the handlers use normalFont instead.
		/// </summary>
		private Font normalFont;

		private Font downFont;

		private Font hoverFont;

		private Font disabledFont;

		/// <summary>
		/// Set by every mouse move and cleared on leave. It decides between the hover and normal
		/// look when the button is released or re-enabled.
		/// </summary>
		private bool isHovered;

		/// <summary>
		/// True from a left press until the next OnMouseUp call. While it is set, OnPaint shifts
		/// the text by downShiftToRight and downShiftToBottom.
		/// </summary>
		private bool isDown;

		private bool isDefault;

		/// <summary>
		/// Set when a press uses any mouse button other than the left. OnClick reads it to raise
		/// RightClick instead of Click, and OnMouseUp clears it.
		/// </summary>
		private bool isOtherButtonDown;

		/// <summary>
		/// Pixel offsets added to the text position while isDown is set; the constructor sets both
		/// to 1.
		/// </summary>
		private int downShiftToRight;

		private int downShiftToBottom;

		/// <summary>
		/// Fixed text coordinates, used only when the matching useTextTop or useTextLeft flag is
		/// set. Otherwise OnPaint centres the text on that axis.
		/// </summary>
		private float textTop;

		private bool useTextTop;

		private float textLeft;

		private bool useTextLeft;

		/// <summary>
		/// The icon OnPaint draws. The state handlers and icon setters point it at one of the four
		/// per-state icons rather than at a separate image.
		/// </summary>
		private Image currentIcon;

		private Image disabledIcon;

		private Image downIcon;

		private Image hoverIcon;

		private Image normalIcon;

		/// <summary>
		/// Fixed icon coordinates, used only when useIconLeft or useIconTop is set. Otherwise the
		/// icon is centred on that axis.
		/// </summary>
		private float iconLeft;

		private float iconTop;

		private bool useIconLeft;

		private bool useIconTop;

		/// <summary>
		/// Size the shrink-to-fit loop in OnPaint starts from. It is re-read from Font whenever
		/// Font.Size differs from lastFittedFontSize.
		/// </summary>
		private float baseFontSize;

		/// <summary>
		/// Font size left by the last shrink-to-fit pass; a different size on the next paint shows
		/// the font was changed outside the loop.
		/// </summary>
		private float lastFittedFontSize;

		private bool decreaseFontSizeAccordingToContent;

		private float minimumFontSize;

		/// <summary>
		/// Horizontal strips of equally wide frames, one frame per visual state: three frames, or
		/// four when imageContainsDisableImage is set. All three are used when threePartImage is
		/// true; in single-image mode only middleImage is drawn.
		/// </summary>
		private Image leftImage;

		private Image middleImage;

		private Image rightImage;

		private bool imageContainsDisableImage;

		/// <summary>
		/// OnPaint casts this value to int and uses it as the frame index into the strip images.
		/// </summary>
		private ButtonVisualState visualState;

		private bool threePartImage;

		/// <summary>
		/// Raised by OnClick in place of Click when the press that led to the click used a non-left
		/// mouse button.
		/// </summary>
		public event delRightClick RightClick;

		/// <summary>
		/// The setters of the strip images and their options do not repaint, so a new image appears
		/// only on the next paint.
		/// </summary>
		public Image LeftImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.leftImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.leftImage = value;
			}
		}

		public Image MiddleImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.middleImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.middleImage = value;
			}
		}

		public Image RightImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.rightImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.rightImage = value;
			}
		}

		/// <summary>
		/// When true, each strip holds four frames and the disabled state has a frame of its own.
		/// When false, strips hold three frames and the disabled state reuses frame 0.
		/// </summary>
		public bool ImageContainsDisableImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.imageContainsDisableImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.imageContainsDisableImage = value;
			}
		}

		[Description("whether the button image is in three parts or not. if yes then specify all the three images in left,middle and right. else specify image in middle image")]
		public bool ThreePartImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.threePartImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.threePartImage = value;
			}
		}

		/// <summary>
		/// Takes effect only while UseIconTop is true. Setting it repaints at once, as do the other
		/// position setters below.
		/// </summary>
		[Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public float IconTop
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.iconTop;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.iconTop = value;
				base.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
		public bool UseIconTop
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.useIconTop;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.useIconTop = value;
				base.Refresh();
			}
		}

		[Category("Appearance"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public float IconLeft
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.iconLeft;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.iconLeft = value;
				base.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public bool UseIconLeft
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.useIconLeft;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.useIconLeft = value;
				base.Refresh();
			}
		}

		/// <summary>
		/// The icon setters also swap currentIcon when their state is the one on screen, so the
		/// change shows without waiting for a state change.
		/// </summary>
		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
		public Image HoverIcon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.hoverIcon;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.hoverIcon = value;
				if (this.isHovered)
				{
					this.currentIcon = value;
				}
				base.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
		public Image DownIcon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.downIcon;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.downIcon = value;
				if (this.isDown)
				{
					this.currentIcon = value;
				}
				base.Refresh();
			}
		}

		/// <summary>
		/// The normal icon counts as on screen only when the button is not hovered, not down and is
		/// enabled.
		/// </summary>
		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance")]
		public Image NormalIcon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.normalIcon;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.normalIcon = value;
				if (!this.isHovered && !this.isDown && base.Enabled)
				{
					this.currentIcon = value;
				}
				base.Refresh();
			}
		}

		[Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Image DisabledIcon
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.disabledIcon;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.disabledIcon = value;
				if (!base.Enabled)
				{
					this.currentIcon = value;
				}
				base.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
		public float TextTop
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.textTop;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.textTop = value;
				base.Refresh();
			}
		}

		[Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool UseTextTop
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.useTextTop;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.useTextTop = value;
				base.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
		public float TextLeft
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.textLeft;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.textLeft = value;
				base.Refresh();
			}
		}

		[Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool UseTextLeft
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.useTextLeft;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.useTextLeft = value;
				base.Refresh();
			}
		}

		[DefaultValue(1), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance")]
		public int DownShiftToRight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.downShiftToRight;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.downShiftToRight = value;
				base.Refresh();
			}
		}

		[Browsable(true), DefaultValue(1), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int DownShiftToBottom
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.downShiftToBottom;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.downShiftToBottom = value;
				base.Refresh();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
		public Color NormalForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.normalForeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.normalForeColor = value;
				// While the button is disabled, the visible color stays disabledForeColor, falling
				// back to the new normal color when no disabled color is set. While enabled, the
				// new color is applied at once, even if the button is hovered or pressed.
				if (!base.Enabled)
				{
					if (!this.disabledForeColor.IsEmpty)
					{
						base.ForeColor = this.disabledForeColor;
					}
					else
					{
						base.ForeColor = this.normalForeColor;
					}
				}
				else
				{
					base.ForeColor = value;
				}
				base.Refresh();
			}
		}

		/// <summary>
		/// The down, hover and disabled colors are only stored here, and the repaint still uses the
		/// old ForeColor. A new color reaches the screen at the next change into its state.
		/// </summary>
		[Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color DownForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.downForeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.downForeColor = value;
				base.Refresh();
			}
		}

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
		public Color HoverForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.hoverForeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.hoverForeColor = value;
				base.Refresh();
			}
		}

		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance")]
		public Color DisabledForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.disabledForeColor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.disabledForeColor = value;
				base.Refresh();
			}
		}

		[Category("Appearance"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override string Text
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Text;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.Text = value;
			}
		}

		/// <summary>
		/// Hides the base Enabled so that changing it restyles the control. The restyling runs only
		/// when it is set through this class's type. Priority is disabled, then down, then hover,
		/// then normal, with the same per-state fallbacks as the mouse handlers.
		/// </summary>
		[Category("Appearance"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Enabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Enabled;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.Enabled = value;
				if (!base.Enabled)
				{
					if (!this.disabledForeColor.IsEmpty)
					{
						base.ForeColor = this.disabledForeColor;
					}
					else
					{
						base.ForeColor = this.normalForeColor;
					}
					if (this.disabledFont != null)
					{
						this.Font = this.disabledFont;
					}
					else
					{
						this.Font = this.normalFont;
					}
					// Unlike OnMouseUp, a missing disabled image or icon here leaves the previous
					// one in place rather than falling back to the normal one.
					if (this.disabledImage != null)
					{
						base.Image = this.disabledImage;
					}
					this.visualState = ButtonVisualState.Disabled;
					if (this.disabledIcon != null)
					{
						this.currentIcon = this.disabledIcon;
					}
				}
				else if (this.isDown)
				{
					if (!this.downForeColor.IsEmpty)
					{
						base.ForeColor = this.downForeColor;
					}
					else
					{
						base.ForeColor = this.normalForeColor;
					}
					if (this.downFont != null)
					{
						this.Font = this.downFont;
					}
					else
					{
						this.Font = this.normalFont;
					}
					// The image and icon are reassigned only when they differ, which avoids
					// needless resets of the base image.
					if (this.downImage != null && this.Image != this.downImage)
					{
						this.Image = this.downImage;
					}
					this.visualState = ButtonVisualState.Down;
					if (this.downIcon != null && this.currentIcon != this.downIcon)
					{
						this.currentIcon = this.downIcon;
					}
				}
				else
				{
					if (this.isHovered)
					{
						if (!this.hoverForeColor.IsEmpty)
						{
							base.ForeColor = this.hoverForeColor;
						}
						else
						{
							base.ForeColor = this.normalForeColor;
						}
						if (this.hoverFont != null)
						{
							this.Font = this.hoverFont;
						}
						else
						{
							this.Font = this.normalFont;
						}
						if (this.hoverImage != null)
						{
							this.Image = this.hoverImage;
						}
						else
						{
							this.Image = this.normalImage;
						}
						this.visualState = ButtonVisualState.Hover;
						if (this.hoverIcon != null)
						{
							this.currentIcon = this.hoverIcon;
						}
						else
						{
							this.currentIcon = this.normalIcon;
						}
					}
					else
					{
						base.ForeColor = this.normalForeColor;
						if (this.normalFont != null)
						{
							this.Font = this.normalFont;
						}
						if (this.normalImage != null)
						{
							this.Image = this.normalImage;
						}
						this.visualState = ButtonVisualState.Normal;
						if (this.normalIcon != null)
						{
							this.currentIcon = this.normalIcon;
						}
					}
				}
			}
		}

		[Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override Font Font
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Font;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.Font = value;
			}
		}

		/// <summary>
		/// Applied to the base font at once, whatever the current state. If its size differs from
		/// the last fitted size, the next paint takes it as the new shrink-to-fit baseline.
		/// </summary>
		[Category("Appearance"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Font NormalFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.normalFont;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.normalFont = value;
				base.Font = this.normalFont;
				base.Refresh();
			}
		}

		[Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
		public Font DownFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.downFont;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.downFont = value;
				base.Refresh();
			}
		}

		[Category("Appearance"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Font HoverFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.hoverFont;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.hoverFont = value;
				base.Refresh();
			}
		}

		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance")]
		public Font DisabledFont
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.disabledFont;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.disabledFont = value;
				base.Refresh();
			}
		}

		/// <summary>
		/// Hidden from the designer because every state change overwrites it with a per-state
		/// image.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public new Image Image
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.Image;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.Image = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public new ImageLayout BackgroundImageLayout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.BackgroundImageLayout;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.BackgroundImageLayout = value;
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Image BackgroundImage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.BackgroundImage;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.BackgroundImage = value;
			}
		}

		/// <summary>
		/// Shrinking happens in OnPaint and only outside design mode.
		/// </summary>
		[Description("if this property is true then the control will resize the font to accomondate the content by default it's value is set to true")]
		public bool DecreaseFontSizeAccordingToContent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.decreaseFontSizeAccordingToContent;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.decreaseFontSizeAccordingToContent = value;
			}
		}

		[Description("Minimum font size beyond which font will not reduce when DecreaseFontSizeAccordingToContent is true. This should be less then the main font size. it is upto the user to check this. Unit of this font is same as the unit of main font.")]
		public float MinimumFontSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.minimumFontSize;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Values below 1 are clamped, so 0.5 becomes 1. OnPaint builds its smallest trial
				// font from this size.
				if (value < 1f)
				{
					this.minimumFontSize = 1f;
				}
				else
				{
					this.minimumFontSize = value;
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new bool WaitOnLoad
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.WaitOnLoad;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.WaitOnLoad = value;
			}
		}

		public new PictureBoxSizeMode SizeMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.SizeMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.SizeMode = value;
			}
		}

		public new BorderStyle BorderStyle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return base.BorderStyle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				base.BorderStyle = value;
			}
		}

		public DialogResult DialogResult
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.dialogResult;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.dialogResult = value;
			}
		}

		/// <summary>
		/// Part of IButtonControl; it only records the flag and does not change drawing here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyDefault(bool value)
		{
			this.isDefault = value;
		}

		/// <summary>
		/// Calls the base handler directly, so it raises Click even when isOtherButtonDown is set,
		/// bypassing the RightClick routing in OnClick.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PerformClick()
		{
			base.OnClick(EventArgs.Empty);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Every move reapplies the full look. While the button is pressed the down look wins,
			// so moving over the control keeps it drawn as pressed.
			this.isHovered = true;
			if (this.isDown)
			{
				if (!this.downForeColor.IsEmpty)
				{
					base.ForeColor = this.downForeColor;
				}
				else
				{
					base.ForeColor = this.normalForeColor;
				}
				if (this.downFont != null)
				{
					this.Font = this.downFont;
				}
				else
				{
					this.Font = this.normalFont;
				}
				if (this.downImage != null && this.Image != this.downImage)
				{
					this.Image = this.downImage;
				}
				this.visualState = ButtonVisualState.Down;
				if (this.downIcon != null && this.currentIcon != this.downIcon)
				{
					this.currentIcon = this.downIcon;
				}
			}
			else
			{
				if (!this.hoverForeColor.IsEmpty)
				{
					base.ForeColor = this.hoverForeColor;
				}
				else
				{
					base.ForeColor = this.normalForeColor;
				}
				if (this.hoverFont != null)
				{
					this.Font = this.hoverFont;
				}
				else
				{
					this.Font = this.normalFont;
				}
				if (this.hoverImage != null)
				{
					this.Image = this.hoverImage;
				}
				else
				{
					this.Image = this.normalImage;
				}
				this.visualState = ButtonVisualState.Hover;
				if (this.hoverIcon != null)
				{
					this.currentIcon = this.hoverIcon;
				}
				else
				{
					this.currentIcon = this.normalIcon;
				}
			}
			base.OnMouseMove(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseLeave(EventArgs e)
		{
			// Resets to the normal look without checking Enabled. isDown is left as it is, so
			// OnPaint keeps shifting the text until OnMouseUp runs.
			this.isHovered = false;
			this.Font = this.normalFont;
			this.ForeColor = this.normalForeColor;
			this.Image = this.normalImage;
			this.visualState = ButtonVisualState.Normal;
			this.currentIcon = this.normalIcon;
			base.OnMouseLeave(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// A null argument counts as a left press.
			if (e != null && e.Button != System.Windows.Forms.MouseButtons.Left)
			{
				this.isOtherButtonDown = true;
			}
			if (!this.isOtherButtonDown)
			{
				// Calling OnMouseUp(null) first clears any earlier pressed flags and restyles
				// without raising MouseUp, because that method skips the base call when its
				// argument is null.
				this.OnMouseUp(null);
				this.isDown = true;
				if (!this.downForeColor.IsEmpty)
				{
					base.ForeColor = this.downForeColor;
				}
				else
				{
					base.ForeColor = this.normalForeColor;
				}
				if (this.downFont != null)
				{
					this.Font = this.downFont;
				}
				else
				{
					this.Font = this.normalFont;
				}
				// A null downImage leaves the current image in place.
				if (this.downImage != null)
				{
					this.Image = this.downImage;
				}
				this.visualState = ButtonVisualState.Down;
				if (this.downIcon != null)
				{
					this.currentIcon = this.downIcon;
				}
			}
			base.OnMouseDown(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Both flags are cleared before restyling, so the branch chosen below depends only on
			// Enabled and isHovered.
			this.isDown = false;
			this.isOtherButtonDown = false;
			if (base.Enabled)
			{
				if (this.isHovered)
				{
					if (!this.hoverForeColor.IsEmpty)
					{
						base.ForeColor = this.hoverForeColor;
					}
					else
					{
						base.ForeColor = this.normalForeColor;
					}
					if (this.hoverFont != null)
					{
						this.Font = this.hoverFont;
					}
					else
					{
						this.Font = this.normalFont;
					}
					if (this.hoverImage != null)
					{
						this.Image = this.hoverImage;
					}
					else
					{
						this.Image = this.normalImage;
					}
					this.visualState = ButtonVisualState.Hover;
					if (this.hoverIcon != null)
					{
						this.currentIcon = this.hoverIcon;
					}
					else
					{
						this.currentIcon = this.normalIcon;
					}
				}
				else
				{
					base.ForeColor = this.normalForeColor;
					if (this.normalFont != null)
					{
						this.Font = this.normalFont;
					}
					this.Image = this.normalImage;
					this.visualState = ButtonVisualState.Normal;
					this.currentIcon = this.normalIcon;
				}
			}
			else
			{
				if (!this.disabledForeColor.IsEmpty)
				{
					base.ForeColor = this.disabledForeColor;
				}
				else
				{
					base.ForeColor = this.normalForeColor;
				}
				if (this.disabledFont != null)
				{
					this.Font = this.disabledFont;
				}
				else
				{
					this.Font = this.normalFont;
				}
				if (this.disabledImage != null)
				{
					this.Image = this.disabledImage;
				}
				else
				{
					this.Image = this.normalImage;
				}
				this.visualState = ButtonVisualState.Disabled;
				if (this.disabledIcon != null)
				{
					this.currentIcon = this.disabledIcon;
				}
				else
				{
					this.currentIcon = this.normalIcon;
				}
			}
			// The internal calls from OnMouseDown and OnLostFocus pass null, so they restyle
			// without raising MouseUp to subscribers.
			if (e != null)
			{
				base.OnMouseUp(e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLostFocus(EventArgs e)
		{
			// Losing focus mid-press resets the pressed state, so the button is not left drawn as
			// down.
			this.OnMouseUp(null);
			base.OnLostFocus(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public cMultiResButton()
		{
			// The shift defaults match the DefaultValue attributes on their properties. Double
			// buffering with AllPaintingInWmPaint reduces flicker from the many Refresh calls.
			this.downShiftToRight = 1;
			this.downShiftToBottom = 1;
			this.decreaseFontSizeAccordingToContent = true;
			this.minimumFontSize = 7f;
			this.threePartImage = true;
			this.DoubleBuffered = true;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		/// <summary>
		/// Copies the source into a temporary bitmap, which the using block disposes, and clones
		/// the requested area out of it. The caller owns and disposes the returned crop. The area
		/// must lie within the source bounds for Clone to succeed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Image CropImage(Image source, Rectangle area)
		{
			using (Bitmap bitmap = new Bitmap(source))
			{
				Bitmap cropped = bitmap.Clone(area, bitmap.PixelFormat);
				return cropped;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs pe)
		{
			// This hint applies to the DrawString call at the end of this method.
			pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			base.OnPaint(pe);
			if (this.threePartImage)
			{
				// All three strips must be set; otherwise no background is drawn in this mode.
				if (!(this.leftImage == null) & !(this.middleImage == null) & !(this.rightImage == null))
				{
					ImageAttributes attributes = new ImageAttributes();
					attributes.SetWrapMode(WrapMode.Tile);
					int frameCount = 3;
					if (this.imageContainsDisableImage)
					{
						frameCount = 4;
					}
					// Integer division gives each frame's width. A 60 px left strip with 3 frames
					// yields 20 px frames. With a 200 px wide control and a 20 px right frame, the
					// middle stretches over 160 px.
					int leftWidth = this.leftImage.Width / frameCount;
					int rightWidth = this.rightImage.Width / frameCount;
					int middleWidth = this.middleImage.Width / frameCount;
					int stretchWidth = base.Width - (leftWidth + rightWidth);
					int frameIndex = (int)this.visualState;
					// Without a fourth frame, the disabled state has no frame of its own and
					// reuses frame 0.
					if (this.visualState == ButtonVisualState.Disabled & !this.imageContainsDisableImage)
					{
						frameIndex = 0;
					}
					// Offsets pick the frame: index 2 with 20 px frames starts at x = 40.
					int leftOffset = frameIndex * leftWidth;
					int middleOffset = frameIndex * middleWidth;
					int rightOffset = frameIndex * rightWidth;
					// The middle frame is cropped before stretching so the Tile wrap mode samples
					// only this frame's pixels. Its source x offset is a whole multiple of the
					// cropped width, so tiling maps it back onto the same frame.
					Image middleFrame = CropImage(this.middleImage, new Rectangle(middleOffset, 0, middleWidth, this.middleImage.Height));
					// Caps are drawn at their frame width and at the strip's own height, not the
					// control's height.
					pe.Graphics.DrawImage(this.leftImage, new Rectangle(0, 0, leftWidth, this.leftImage.Height), leftOffset, 0, leftWidth, this.leftImage.Height, GraphicsUnit.Pixel);
					pe.Graphics.DrawImage(middleFrame, new Rectangle(leftWidth, 0, stretchWidth, this.middleImage.Height), middleOffset, 0, middleWidth, this.middleImage.Height, GraphicsUnit.Pixel, attributes);
					middleFrame.Dispose();
					pe.Graphics.DrawImage(this.rightImage, new Rectangle(leftWidth + stretchWidth, 0, rightWidth, this.rightImage.Height), rightOffset, 0, rightWidth, this.rightImage.Height, GraphicsUnit.Pixel);
				}
			}
			else if (this.middleImage != null)
			{
				ImageAttributes tileAttributes = new ImageAttributes();
				tileAttributes.SetWrapMode(WrapMode.Tile);
				int count = 3;
				if (this.imageContainsDisableImage)
				{
					count = 4;
				}
				int targetWidth = base.Width;
				// Same frame selection as the three-part case, but the single frame is stretched
				// across the whole control width.
				int frameWidth = this.middleImage.Width / count;
				int index = (int)this.visualState;
				if (this.visualState == ButtonVisualState.Disabled & !this.imageContainsDisableImage)
				{
					index = 0;
				}
				int offset = index * frameWidth;
				Image frame = CropImage(this.middleImage, new Rectangle(offset, 0, frameWidth, this.middleImage.Height));
				pe.Graphics.DrawImage(frame, new Rectangle(0, 0, targetWidth, this.middleImage.Height), offset, 0, frameWidth, this.middleImage.Height, GraphicsUnit.Pixel, tileAttributes);
				frame.Dispose();
			}
			if (pe != null && this.currentIcon != null)
			{
				System.Drawing.PointF iconLocation;
				iconLocation = default(System.Drawing.PointF);
				if (this.useIconTop)
				{
					iconLocation.Y = this.iconTop;
				}
				else
				{
					// Integer division centres the icon: a 40 px tall control and a 15 px icon
					// give 20 - 7 = 13.
					iconLocation.Y = base.Height / 2 - this.currentIcon.Height / 2;
				}
				if (this.useIconLeft)
				{
					iconLocation.X = this.iconLeft;
				}
				else
				{
					iconLocation.X = base.Width / 2 - this.currentIcon.Width / 2;
				}
				pe.Graphics.DrawImage(this.currentIcon, new System.Drawing.RectangleF(iconLocation.X, iconLocation.Y, (float)this.currentIcon.Width, (float)this.currentIcon.Height));
			}
			if (!string.IsNullOrEmpty(this.Text) && pe != null && base.Font != null)
			{
				System.Drawing.SolidBrush textBrush = new System.Drawing.SolidBrush(base.ForeColor);
				System.Drawing.SizeF textSize = pe.Graphics.MeasureString(this.Text, base.Font);
				System.Drawing.PointF textLocation;
				textLocation = default(System.Drawing.PointF);
				// If even minimumFontSize is too wide, that size is used outright. Otherwise the
				// font steps down by 1 from baseFontSize until the text fits or the size would
				// reach 1.
				if (!base.DesignMode && this.decreaseFontSizeAccordingToContent)
				{
					float availableWidth = base.Width;
					if (this.useTextLeft)
					{
						availableWidth -= this.textLeft;
					}
					Font smallestFont = new Font(this.Font.FontFamily, this.minimumFontSize, this.Font.Style, this.Font.Unit);
					textSize = pe.Graphics.MeasureString(this.Text, smallestFont);
					if (textSize.Width <= availableWidth)
					{
						textSize = pe.Graphics.MeasureString(this.Text, base.Font);
						// A size other than the last fitted one means Font was changed elsewhere,
						// for example by a state handler or NormalFont, so that size becomes the
						// new starting point.
						if (this.Font.Size != this.lastFittedFontSize)
						{
							this.baseFontSize = this.Font.Size;
						}
						// Example: with base 12, text 130 px wide at size 12 and 100 px available,
						// the loop tries 11, 10 and so on, and stops at the first size measuring
						// 100 px or less. If the current font already fits, it is kept, so shorter
						// text does not grow the font back.
						float fontSize = this.baseFontSize;
						for (; textSize.Width > availableWidth; textSize = pe.Graphics.MeasureString(this.Text, base.Font))
						{
							fontSize -= 1f;
							if (fontSize <= 1f)
							{
								break;
							}
							base.Font = new Font(this.Font.FontFamily, fontSize, this.Font.Style, this.Font.Unit);
						}
					}
					else
					{
						base.Font = smallestFont;
					}
					// Recorded so the next paint can tell its own shrinking apart from an outside
					// font change.
					this.lastFittedFontSize = this.Font.Size;
				}
				if (this.useTextTop)
				{
					textLocation.Y = this.textTop;
				}
				else
				{
					// Centring mixes integer and float math: a 30 px control and 14.5 px tall text
					// give 15 - 7.25 = 7.75.
					textLocation.Y = base.Height / 2 - textSize.Height / 2f;
				}
				if (this.useTextLeft)
				{
					textLocation.X = this.textLeft;
				}
				else
				{
					textLocation.X = base.Width / 2 - textSize.Width / 2f;
				}
				// Pressed text is nudged by the shift values, (1, 1) with the constructor
				// defaults.
				if (this.isDown)
				{
					textLocation.X += (float)this.downShiftToRight;
					textLocation.Y += (float)this.downShiftToBottom;
				}
				pe.Graphics.DrawString(this.Text, base.Font, textBrush, textLocation);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnTextChanged(EventArgs e)
		{
			// Repainting on each text change reruns the shrink-to-fit for the new text.
			base.Refresh();
			base.OnTextChanged(e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnClick(EventArgs e)
		{
			// The RightClick routing depends on Click arriving while the flag from the press is
			// still set, because OnMouseUp clears it.
			if (!this.isOtherButtonDown)
			{
				base.OnClick(e);
			}
			else if (this.RightClick != null)
			{
				this.RightClick(this, e);
			}
		}

		/// <summary>
		/// Signature for RightClick handlers; they receive the sender and the EventArgs given to
		/// OnClick.
		/// </summary>
		public delegate void delRightClick(object sender, EventArgs e);
	}
}
