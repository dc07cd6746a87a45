/*
 * Turns a PictureBox into a push button that switches its fore color, font, base image and a
 * separately drawn icon between normal, hover, pressed and disabled looks, and draws its own text
 * and icon. The mouse overrides, the Enabled setter and PreProcessMessage all update the same
 * flags (isHovering, isPressed, isRightClick, isKeyPressed). They then copy the matching look into
 * base.ForeColor, Font, base.Image and currentIcon, and OnPaint reads those values to draw.
 * Keyboard presses are turned into OnMouseDown(null) and OnMouseUp(null) calls, and the null
 * argument tells those methods not to raise the public mouse events. A normal click hands
 * DialogResult to the owning form, while a press with any other mouse button raises RightClick
 * instead.
 */
namespace System.Windows.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Implementing IButtonControl lets a Form use this control as its AcceptButton or
    /// CancelButton, so the form can call NotifyDefault and PerformClick and read DialogResult.
    /// </summary>
    public class cButton : PictureBox, IButtonControl
    {
        /// <summary>
        /// Left at None unless set; with None, ApplyDialogResult leaves the form's DialogResult
        /// untouched.
        /// </summary>
        private DialogResult dialogResult;
        private Image hoverImage;
        private float iconLeft;
        /// <summary>
        /// The icon OnPaint draws over the base image; state changes point it at one of the four
        /// icon fields, and while it is null no icon is drawn.
        /// </summary>
        private Image currentIcon;
        private Color normalForeColor;
        private Font normalFont;
        private Image normalImage;
        private Image downImage;
        private Image disabledImage;
        private Color downForeColor;
        private Color hoverForeColor;
        private Color disabledForeColor;
        private Font downFont;
        private Font hoverFont;
        private Font disabledFont;
        /// <summary>
        /// isHovering is set on every mouse move and cleared on leave; isPressed is set by a
        /// left-button or keyboard press and cleared in OnMouseUp. When a look is chosen, pressed
        /// wins over hovering.
        /// </summary>
        private bool isHovering;
        private bool isPressed;
        private Image disabledIcon;
        private Image downIcon;
        private Image hoverIcon;
        private Image normalIcon;
        private bool isDefault;
        /// <summary>
        /// True from the key-down that PreProcessMessage turns into OnMouseDown(null) until a
        /// cancel or lost focus, so key-up messages act only after such a key-down.
        /// </summary>
        private bool isKeyPressed;
        /// <summary>
        /// Set by a non-left mouse press and cleared in OnMouseUp; OnClick reads it to choose
        /// between RightClick and a normal click.
        /// </summary>
        private bool isRightClick;
        /// <summary>
        /// Pixel offsets added to the text position while pressed; the constructor sets both to 1,
        /// matching DefaultValue(1) on their properties.
        /// </summary>
        private int downShiftToRight;
        private int downShiftToBottom;
        private float textTop;
        /// <summary>
        /// Each use flag chooses between its fixed coordinate and centring in OnPaint; the
        /// coordinate is ignored while the flag is false.
        /// </summary>
        private bool useTextTop;
        private float textLeft;
        private bool useTextLeft;
        private float iconTop;
        private bool useIconLeft;
        private bool useIconTop;

        /// <summary>
        /// Raised from OnClick in place of the normal click when the press used a button other than
        /// the left one; DialogResult is not applied then.
        /// </summary>
        public event delRightClick RightClick;

        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public float IconTop
        {
            get
            {
                return this.iconTop;
            }
            set
            {
                this.iconTop = value;
                // Refresh repaints at once, so the new position shows immediately; the other
                // layout setters do the same.
                this.Refresh();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public bool UseIconTop
        {
            get
            {
                return this.useIconTop;
            }
            set
            {
                this.useIconTop = value;
                this.Refresh();
            }
        }

        [Browsable(true), Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float IconLeft
        {
            get
            {
                return this.iconLeft;
            }
            set
            {
                this.iconLeft = value;
                this.Refresh();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public bool UseIconLeft
        {
            get
            {
                return this.useIconLeft;
            }
            set
            {
                this.useIconLeft = value;
                this.Refresh();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public Image HoverIcon
        {
            get
            {
                return this.hoverIcon;
            }
            set
            {
                this.hoverIcon = value;
                // currentIcon is replaced only while the pointer is hovering; otherwise the new
                // icon shows at the next mouse or Enabled change.
                if (this.isHovering)
                {
                    this.currentIcon = value;
                }
                this.Refresh();
            }
        }

        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public Image DownIcon
        {
            get
            {
                return this.downIcon;
            }
            set
            {
                this.downIcon = value;
                if (this.isPressed)
                {
                    this.currentIcon = value;
                }
                this.Refresh();
            }
        }

        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public Image NormalIcon
        {
            get
            {
                return this.normalIcon;
            }
            set
            {
                this.normalIcon = value;
                // Only the resting state uses the normal icon at once: not hovering, not pressed
                // and enabled.
                if (!this.isHovering && !this.isPressed && base.Enabled)
                {
                    this.currentIcon = value;
                }
                this.Refresh();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public Image DisabledIcon
        {
            get
            {
                return this.disabledIcon;
            }
            set
            {
                this.disabledIcon = value;
                // Applied at once only while disabled; otherwise it waits until Enabled is set to
                // false or OnMouseUp runs while disabled.
                if (!base.Enabled)
                {
                    this.currentIcon = value;
                }
                this.Refresh();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public float TextTop
        {
            get
            {
                return this.textTop;
            }
            set
            {
                this.textTop = value;
                this.Refresh();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public bool UseTextTop
        {
            get
            {
                return this.useTextTop;
            }
            set
            {
                this.useTextTop = value;
                this.Refresh();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance"), Browsable(true)]
        public float TextLeft
        {
            get
            {
                return this.textLeft;
            }
            set
            {
                this.textLeft = value;
                this.Refresh();
            }
        }

        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public bool UseTextLeft
        {
            get
            {
                return this.useTextLeft;
            }
            set
            {
                this.useTextLeft = value;
                this.Refresh();
            }
        }

        [Category("Appearance"), Browsable(true), DefaultValue(1), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int DownShiftToRight
        {
            get
            {
                return this.downShiftToRight;
            }
            set
            {
                this.downShiftToRight = value;
                this.Refresh();
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(1), Category("Appearance")]
        public int DownShiftToBottom
        {
            get
            {
                return this.downShiftToBottom;
            }
            set
            {
                this.downShiftToBottom = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// The image setters do not call Refresh; the new image shows only if it is assigned to
        /// base.Image, which happens here only while hovering.
        /// </summary>
        [Category("Appearance")]
        public Image HoverImage
        {
            get
            {
                return this.hoverImage;
            }
            set
            {
                this.hoverImage = value;
                if (this.isHovering)
                {
                    base.Image = value;
                }
            }
        }

        [Category("Appearance")]
        public Image DownImage
        {
            get
            {
                return this.downImage;
            }
            set
            {
                this.downImage = value;
                if (this.isPressed)
                {
                    base.Image = value;
                }
            }
        }

        [Category("Appearance")]
        public Image NormalImage
        {
            get
            {
                return this.normalImage;
            }
            set
            {
                this.normalImage = value;
                if (!this.isHovering && !this.isPressed && base.Enabled)
                {
                    base.Image = value;
                }
            }
        }

        [Category("Appearance")]
        public Image DisabledImage
        {
            get
            {
                return this.disabledImage;
            }
            set
            {
                // Only stored; it reaches base.Image when Enabled is set to false or when
                // OnMouseUp runs while disabled.
                this.disabledImage = value;
            }
        }

        [Category("Appearance"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color NormalForeColor
        {
            get
            {
                return this.normalForeColor;
            }
            set
            {
                this.normalForeColor = value;
                // While disabled the visible color stays disabledForeColor; while enabled the new
                // color is written straight into ForeColor, whatever the hover or press state.
                if (!base.Enabled)
                {
                    base.ForeColor = this.disabledForeColor;
                }
                else
                {
                    base.ForeColor = value;
                }
                this.Refresh();
            }
        }

        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public Color DownForeColor
        {
            get
            {
                return this.downForeColor;
            }
            set
            {
                this.downForeColor = value;
                // Refresh alone does not show this color, because OnPaint draws with
                // base.ForeColor; the color appears at the next press or Enabled change. The same
                // holds for the hover and disabled colors and fonts below.
                this.Refresh();
            }
        }

        [Category("Appearance"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color HoverForeColor
        {
            get
            {
                return this.hoverForeColor;
            }
            set
            {
                this.hoverForeColor = value;
                this.Refresh();
            }
        }

        [Category("Appearance"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true)]
        public Color DisabledForeColor
        {
            get
            {
                return this.disabledForeColor;
            }
            set
            {
                this.disabledForeColor = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// These attributes make Text appear in the designer and be serialized; the text is drawn
        /// by OnPaint, not by the PictureBox.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// This property hides Control.Enabled with new, so the look is updated only when it is set
        /// through a cButton reference. Code holding the control as Control or PictureBox sets
        /// base.Enabled and skips the look update.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                // Chooses the look by precedence: disabled, then pressed, then hovering, then
                // normal.
                if (!base.Enabled)
                {
                    base.ForeColor = this.disabledForeColor;
                    // A null disabled font, image or icon leaves the previous value showing,
                    // unlike OnMouseUp, which falls back to the normal image and icon.
                    if (this.disabledFont != null)
                    {
                        this.Font = this.disabledFont;
                    }
                    if (this.disabledImage != null)
                    {
                        base.Image = this.disabledImage;
                    }
                    if (this.disabledIcon != null)
                    {
                        this.currentIcon = this.disabledIcon;
                    }
                }
                else if (this.isPressed)
                {
                    base.ForeColor = this.downForeColor;
                    if (this.downFont != null)
                    {
                        this.Font = this.downFont;
                    }
                    // The reference comparison skips the assignment when the down image is already
                    // shown.
                    if ((this.downImage != null) && (base.Image != this.downImage))
                    {
                        base.Image = this.downImage;
                    }
                    if ((this.downIcon != null) && (this.currentIcon != this.downIcon))
                    {
                        this.currentIcon = this.downIcon;
                    }
                }
                else if (this.isHovering)
                {
                    base.ForeColor = this.hoverForeColor;
                    if (this.hoverFont != null)
                    {
                        this.Font = this.hoverFont;
                    }
                    // Without a hover image the normal image is used, even if that is null and
                    // clears the picture.
                    if (this.hoverImage != null)
                    {
                        base.Image = this.hoverImage;
                    }
                    else
                    {
                        base.Image = this.normalImage;
                    }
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
                        base.Image = this.normalImage;
                    }
                    if (this.normalIcon != null)
                    {
                        this.currentIcon = this.normalIcon;
                    }
                }
            }
        }

        /// <summary>
        /// Shown to the designer with these attributes; state changes assign the state fonts
        /// through this property.
        /// </summary>
        [Category("Appearance"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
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

        [Category("Appearance"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Font NormalFont
        {
            get
            {
                return this.normalFont;
            }
            set
            {
                this.normalFont = value;
                // Written into base.Font whatever the current state, so the normal font shows even
                // while hovering, pressed or disabled until the next state change.
                base.Font = this.normalFont;
                this.Refresh();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public Font DownFont
        {
            get
            {
                return this.downFont;
            }
            set
            {
                this.downFont = value;
                this.Refresh();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable(true), Category("Appearance")]
        public Font HoverFont
        {
            get
            {
                return this.hoverFont;
            }
            set
            {
                this.hoverFont = value;
                this.Refresh();
            }
        }

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("Appearance")]
        public Font DisabledFont
        {
            get
            {
                return this.disabledFont;
            }
            set
            {
                this.disabledFont = value;
                this.Refresh();
            }
        }

        /// <summary>
        /// Hidden from the designer because base.Image is driven by the four state images; a value
        /// set here is replaced at the next state change.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ImageLayout BackgroundImageLayout
        {
            get
            {
                return base.BackgroundImageLayout;
            }
            set
            {
                base.BackgroundImageLayout = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public new Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
                base.BackgroundImage = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool WaitOnLoad
        {
            get
            {
                return base.WaitOnLoad;
            }
            set
            {
                base.WaitOnLoad = value;
            }
        }

        public new PictureBoxSizeMode SizeMode
        {
            get
            {
                return base.SizeMode;
            }
            set
            {
                base.SizeMode = value;
            }
        }

        public new BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        public DialogResult DialogResult
        {
            get
            {
                return this.dialogResult;
            }
            set
            {
                this.dialogResult = value;
            }
        }

        /// <summary>
        /// The form calls this through IButtonControl when the control becomes or stops being its
        /// default button; the flag is only stored.
        /// </summary>
        public void NotifyDefault(bool value)
        {
            this.isDefault = value;
        }

        public void PerformClick()
        {
            // DialogResult is applied before Click handlers run, so a handler already sees the
            // form's DialogResult set.
            this.ApplyDialogResult();
            // Calling base.OnClick skips this class's OnClick, which would apply DialogResult a
            // second time and could route the click to RightClick if isRightClick were set.
            base.OnClick(EventArgs.Empty);
        }

        private void ApplyDialogResult()
        {
            // FindForm returns null when the control is not on a form, and then nothing is
            // changed.
            Form form = base.FindForm();
            if ((form != null) && (this.dialogResult != DialogResult.None))
            {
                // Setting Form.DialogResult on a form shown with ShowDialog closes that form.
                form.DialogResult = this.dialogResult;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The flag is set on each move rather than on enter, so hovering begins only once the
            // pointer moves inside the control.
            this.isHovering = true;
            // OnMouseLeave does not clear isPressed, so a button held while the pointer leaves and
            // comes back gets its down look again here.
            if (this.isPressed)
            {
                base.ForeColor = this.downForeColor;
                if (this.downFont != null)
                {
                    this.Font = this.downFont;
                }
                if ((this.downImage != null) && (base.Image != this.downImage))
                {
                    base.Image = this.downImage;
                }
                if ((this.downIcon != null) && (this.currentIcon != this.downIcon))
                {
                    this.currentIcon = this.downIcon;
                }
            }
            else
            {
                base.ForeColor = this.hoverForeColor;
                if (this.hoverFont != null)
                {
                    this.Font = this.hoverFont;
                }
                if (this.hoverImage != null)
                {
                    base.Image = this.hoverImage;
                }
                else
                {
                    base.Image = this.normalImage;
                }
                if (this.hoverIcon != null)
                {
                    this.currentIcon = this.hoverIcon;
                }
                else
                {
                    this.currentIcon = this.normalIcon;
                }
            }
            // The base call comes last, so MouseMove handlers see the look already updated.
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            // Restores the normal look without checking Enabled or isPressed, and assigns
            // normalFont even when it is null, unlike the null-checked assignment in OnMouseUp.
            this.isHovering = false;
            this.Font = this.normalFont;
            this.ForeColor = this.normalForeColor;
            base.Image = this.normalImage;
            this.currentIcon = this.normalIcon;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A null argument comes from keyboard handling and counts as a left-button press; any
            // non-left button sets isRightClick and skips the down look.
            if ((e != null) && (e.Button != MouseButtons.Left))
            {
                this.isRightClick = true;
            }
            if (!this.isRightClick)
            {
                this.Focus();
                // The null call first resets isPressed, isRightClick and the look without raising
                // MouseUp, so the down look below always starts from a known state.
                this.OnMouseUp(null);
                this.isPressed = true;
                base.ForeColor = this.downForeColor;
                if (this.downFont != null)
                {
                    this.Font = this.downFont;
                }
                if (this.downImage != null)
                {
                    base.Image = this.downImage;
                }
                if (this.downIcon != null)
                {
                    this.currentIcon = this.downIcon;
                }
            }
            // Keyboard presses raise no MouseDown event.
            if (e != null)
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Clearing both flags first means that every end of a press, from the mouse, a key or
            // lost focus, returns to the hover, normal or disabled look.
            this.isPressed = false;
            this.isRightClick = false;
            if (base.Enabled)
            {
                if (this.isHovering)
                {
                    base.ForeColor = this.hoverForeColor;
                    if (this.hoverFont != null)
                    {
                        this.Font = this.hoverFont;
                    }
                    if (this.hoverImage != null)
                    {
                        base.Image = this.hoverImage;
                    }
                    else
                    {
                        base.Image = this.normalImage;
                    }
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
                    // The normal image and icon are assigned even when null, which removes any
                    // down image still showing.
                    base.Image = this.normalImage;
                    this.currentIcon = this.normalIcon;
                }
            }
            else
            {
                // When disabled, the normal image and icon are used wherever the disabled ones are
                // null.
                base.ForeColor = this.disabledForeColor;
                if (this.disabledFont != null)
                {
                    this.Font = this.disabledFont;
                }
                if (this.disabledImage != null)
                {
                    base.Image = this.disabledImage;
                }
                else
                {
                    base.Image = this.normalImage;
                }
                if (this.disabledIcon != null)
                {
                    this.currentIcon = this.disabledIcon;
                }
                else
                {
                    this.currentIcon = this.normalIcon;
                }
            }
            // Calls from keyboard handling and from OnMouseDown pass null and raise no MouseUp
            // event.
            if (e != null)
            {
                base.OnMouseUp(e);
            }
        }

        /// <summary>
        /// WinForms calls this for keyboard messages before they are dispatched; returning true
        /// marks the message handled so it goes no further.
        /// </summary>
        public override bool PreProcessMessage(ref Message msg)
        {
            // Message 0x101 acts only while isKeyPressed is set: WParam 0x20 ends the press and
            // clicks, WParam 0x1b or 9 cancels it without a click, and anything else falls
            // through.
            if (msg.Msg == 0x101)
            {
                if (this.isKeyPressed)
                {
                    if (((int) msg.WParam) == 0x20)
                    {
                        // Resetting the look before PerformClick means Click handlers run with the
                        // button already drawn released.
                        this.OnMouseUp(null);
                        this.PerformClick();
                        return true;
                    }
                    if ((((int) msg.WParam) == 0x1b) || (((int) msg.WParam) == 9))
                    {
                        this.isKeyPressed = false;
                        this.OnMouseUp(null);
                        return true;
                    }
                }
                return base.PreProcessMessage(ref msg);
            }
            // Message 0x100 with WParam 0x20 starts a press with the down look and leaves the
            // click to the later 0x101; WParam 13 clicks at once without showing the down look.
            if (msg.Msg == 0x100)
            {
                if (((int) msg.WParam) == 0x20)
                {
                    // Trace: 0x100 with 0x20 sets this flag and calls OnMouseDown(null), so
                    // isPressed becomes true; 0x101 with 0x20 then calls OnMouseUp(null) to clear
                    // isPressed and PerformClick to apply DialogResult and raise Click.
                    this.isKeyPressed = true;
                    this.OnMouseDown(null);
                    return true;
                }
                if (((int) msg.WParam) == 13)
                {
                    this.PerformClick();
                    return true;
                }
                return base.PreProcessMessage(ref msg);
            }
            // Messages not handled by the keyboard branches above reach the base handling.
            return base.PreProcessMessage(ref msg);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Losing focus in the middle of a keyboard press cancels it without a click and
            // restores the look for the current hover and enabled state.
            this.isKeyPressed = false;
            this.OnMouseUp(null);
            base.OnLostFocus(e);
        }

        public cButton()
        {
            this.downShiftToRight = 1;
            this.downShiftToBottom = 1;
            // Painting through an off-screen buffer keeps the base image, text and icon, which are
            // drawn in three steps, from flickering.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // Set before any drawing so that the DrawString below uses ClearType grid fitting.
            pe.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            // The base draws the background and base.Image first, so the text and then the icon
            // are painted on top.
            base.OnPaint(pe);
            if (!string.IsNullOrEmpty(this.Text) && ((pe != null) && (this.Font != null)))
            {
                SolidBrush brush = new SolidBrush(base.ForeColor);
                SizeF ef = pe.Graphics.MeasureString(this.Text, this.Font);
                PointF ef2 = new PointF();
                if (this.useTextTop)
                {
                    ef2.Y = this.textTop;
                }
                else
                {
                    // Height / 2 is integer division before the float subtraction: Height 25 with
                    // text 15.0 tall gives 12 − 7.5 = 4.5.
                    ef2.Y = (base.Height / 2) - (ef.Height / 2f);
                }
                if (this.useTextLeft)
                {
                    ef2.X = this.textLeft;
                }
                else
                {
                    ef2.X = (base.Width / 2) - (ef.Width / 2f);
                }
                // The press offset moves the text only; the icon keeps its position. With the
                // default values the text moves one pixel right and one down.
                if (this.isPressed)
                {
                    ef2.X += this.downShiftToRight;
                    ef2.Y += this.downShiftToBottom;
                }
                pe.Graphics.DrawString(this.Text, this.Font, brush, ef2);
            }
            if ((pe != null) && (this.currentIcon != null))
            {
                PointF location = new PointF();
                if (this.useIconTop)
                {
                    location.Y = this.iconTop;
                }
                else
                {
                    // All values here are integers: Height 25 with an icon 15 tall gives 12 − 7 =
                    // 5, so odd sizes round down in both halves.
                    location.Y = (base.Height / 2) - (this.currentIcon.Height / 2);
                }
                if (this.useIconLeft)
                {
                    location.X = this.iconLeft;
                }
                else
                {
                    location.X = (base.Width / 2) - (this.currentIcon.Width / 2);
                }
                // The icon is drawn at its own pixel size, with no scaling to the control.
                pe.Graphics.DrawImage(this.currentIcon, new RectangleF(location.X, location.Y, (float) this.currentIcon.Width, (float) this.currentIcon.Height));
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // Refresh is needed because the text is drawn only by OnPaint, which must run again to
            // show the new text.
            this.Refresh();
            base.OnTextChanged(e);
        }

        protected override void OnClick(EventArgs e)
        {
            // Set by a non-left press in OnMouseDown and cleared in OnMouseUp; while it is set,
            // Click raises RightClick (if anyone subscribed) and neither DialogResult nor the base
            // Click event.
            if (this.isRightClick)
            {
                if (this.RightClick != null)
                {
                    this.RightClick(this, e);
                }
            }
            else
            {
                this.ApplyDialogResult();
                base.OnClick(e);
            }
        }

        /// <summary>
        /// Signature of the RightClick event, the same shape as EventHandler.
        /// </summary>
        public delegate void delRightClick(object sender, EventArgs e);
    }
}
