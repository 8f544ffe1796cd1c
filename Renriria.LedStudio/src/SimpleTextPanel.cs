/*
 * Edits a scrolling-text window's settings in a WinForms panel. Initialize stores the canvas and
 * program ids, casts the given WindowInfo to SimpleTextInfo and fills the controls from it. Each
 * control handler writes its change straight into that shared SimpleTextInfo and raises
 * WindowInfoChanged with the ids and the object. Rectangle, name and border edits come from the
 * embedded common panel and are re-raised here with the same ids. The handlers dereference
 * simpleTextInfo, so Initialize must run before the user can touch any control.
 */
using System;

using System.Collections.Generic;

using System.ComponentModel;

using System.Drawing;

using System.Windows.Forms;

namespace Renriria.LedStudio {

public class SimpleTextPanel : UserControl, IWindowPropertyPanel {

private IContainer components;

private CommonPropertyPanel commonPanel;

private Panel divider1;

private Label labelText;

private TextBox tbText;

private Label labelBackColor;

private Button btnBackColor;

private Label labelFontColor;

private Button btnFontColor;

private CheckBox cbTransparent;

private Label labelFont;

private Button btnFont;

private Label labelScroll;

private ComboBox cboScroll;

private Label labelSpeed;

private NumericUpDown numSpeed;

private Button btnPreview;

public int CanvasId {get;private set; }

public int ProgramId { get;private set; }

public WindowInfo Info { get { return simpleTextInfo; } }

public event CanvasEventHandler WindowRectChanged;

public event CanvasEventHandler WindowNameChanged;

public event CanvasEventHandler WindowBorderChanged;

public event CanvasEventHandler WindowInfoChanged;

public event CanvasEventHandler RendererCommand;

/// <summary>
/// The object edited in place and exposed through Info; it is null when Initialize receives a
/// WindowInfo that is not a SimpleTextInfo.
/// </summary>
private SimpleTextInfo simpleTextInfo;

/// <summary>
/// True only while UpdateControls fills the controls, so the change events their setters fire do
/// not report loaded values as user edits.
/// </summary>
private bool updatingControls;

protected override void Dispose(bool disposing)

   {

    if (disposing && components != null)

       {

        components.Dispose();

       }

    base.Dispose(disposing);

   }

private void InitializeComponent()

   {

    this.divider1 = new Panel();

    this.labelText = new Label();

    this.tbText = new TextBox();

    this.labelBackColor = new Label();

    this.btnBackColor = new Button();

    this.labelFontColor = new Label();

    this.btnFontColor = new Button();

    this.cbTransparent = new CheckBox();

    this.labelFont = new Label();

    this.btnFont = new Button();

    this.labelScroll = new Label();

    this.cboScroll = new ComboBox();

    this.labelSpeed = new Label();

    this.numSpeed = new NumericUpDown();

    this.btnPreview = new Button();

    this.commonPanel = new CommonPropertyPanel();

    ((ISupportInitialize)this.numSpeed).BeginInit();

    this.SuspendLayout();

    this.divider1.BorderStyle = BorderStyle.FixedSingle;

    this.divider1.Location = new Point(14, 95);

    this.divider1.Name = "divider1";

    this.divider1.Size = new Size(400, 1);

    this.divider1.TabIndex = 1;

    this.labelText.AutoSize = true;

    this.labelText.Location = new Point(23, 114);

    this.labelText.Name = "labelText";

    this.labelText.Size = new Size(41, 12);

    this.labelText.TabIndex = 2;

    this.labelText.Text = "文本：";

    this.tbText.Location = new Point(73, 114);

    this.tbText.Multiline = true;

    this.tbText.Name = "tbText";

    this.tbText.ScrollBars = ScrollBars.Vertical;

    this.tbText.Size = new Size(328, 113);

    this.tbText.TabIndex = 3;

    this.tbText.TextChanged += new EventHandler(this.tbText_TextChanged);

    this.labelBackColor.AutoSize = true;

    this.labelBackColor.Location = new Point(23, 245);

    this.labelBackColor.Name = "labelBackColor";

    this.labelBackColor.Size = new Size(41, 12);

    this.labelBackColor.TabIndex = 2;

    this.labelBackColor.Text = "背景：";

    this.btnBackColor.BackColor = SystemColors.ControlDark;

    this.btnBackColor.Location = new Point(73, 239);

    this.btnBackColor.Name = "btnBackColor";

    this.btnBackColor.Size = new Size(111, 25);

    this.btnBackColor.TabIndex = 4;

    this.btnBackColor.UseVisualStyleBackColor = false;

    this.btnBackColor.Click += new EventHandler(this.btnBackColor_Click);

    this.labelFontColor.AutoSize = true;

    this.labelFontColor.Location = new Point(23, 283);

    this.labelFontColor.Name = "labelFontColor";

    this.labelFontColor.Size = new Size(41, 12);

    this.labelFontColor.TabIndex = 2;

    this.labelFontColor.Text = "文字：";

    this.btnFontColor.BackColor = SystemColors.ControlDark;

    this.btnFontColor.Location = new Point(73, 277);

    this.btnFontColor.Name = "btnFontColor";

    this.btnFontColor.Size = new Size(111, 25);

    this.btnFontColor.TabIndex = 4;

    this.btnFontColor.UseVisualStyleBackColor = false;

    this.btnFontColor.Click += new EventHandler(this.btnFontColor_Click);

    this.cbTransparent.AutoSize = true;

    this.cbTransparent.Location = new Point(209, 244);

    this.cbTransparent.Name = "cbTransparent";

    this.cbTransparent.RightToLeft = RightToLeft.Yes;

    this.cbTransparent.Size = new Size(66, 16);

    this.cbTransparent.TabIndex = 5;

    this.cbTransparent.Text = " ：透明";

    this.cbTransparent.UseVisualStyleBackColor = true;

    this.cbTransparent.CheckedChanged += new EventHandler(this.cbTransparent_CheckedChanged);

    this.labelFont.AutoSize = true;

    this.labelFont.Location = new Point(210, 283);

    this.labelFont.Name = "labelFont";

    this.labelFont.Size = new Size(41, 12);

    this.labelFont.TabIndex = 2;

    this.labelFont.Text = "字体：";

    this.btnFont.Location = new Point(260, 277);

    this.btnFont.Name = "btnFont";

    this.btnFont.Size = new Size(111, 25);

    this.btnFont.TabIndex = 4;

    this.btnFont.Text = "宋体";

    this.btnFont.UseVisualStyleBackColor = false;

    this.btnFont.Click += new EventHandler(this.btnFont_Click);

    this.labelScroll.AutoSize = true;

    this.labelScroll.Location = new Point(23, 323);

    this.labelScroll.Name = "labelScroll";

    this.labelScroll.Size = new Size(41, 12);

    this.labelScroll.TabIndex = 2;

    this.labelScroll.Text = "滚动：";

    this.cboScroll.DropDownStyle = ComboBoxStyle.DropDownList;

    this.cboScroll.FormattingEnabled = true;

    this.cboScroll.Items.AddRange(new object[] { "无", "向左", "向右" });

    this.cboScroll.Location = new Point(73, 320);

    this.cboScroll.Name = "cboScroll";

    this.cboScroll.Size = new Size(111, 20);

    this.cboScroll.TabIndex = 6;

    this.cboScroll.SelectedIndexChanged += new EventHandler(this.cboScroll_SelectedIndexChanged);

    this.labelSpeed.AutoSize = true;

    this.labelSpeed.Location = new Point(210, 323);

    this.labelSpeed.Name = "labelSpeed";

    this.labelSpeed.Size = new Size(41, 12);

    this.labelSpeed.TabIndex = 2;

    this.labelSpeed.Text = "速度：";

    this.numSpeed.Increment = new decimal(10);

    this.numSpeed.Location = new Point(260, 319);

    this.numSpeed.Maximum = new decimal(1000);

    this.numSpeed.Minimum = new decimal(1);

    this.numSpeed.Name = "numSpeed";

    this.numSpeed.Size = new Size(66, 21);

    this.numSpeed.TabIndex = 7;

    this.numSpeed.Value = new decimal(10);

    this.numSpeed.ValueChanged += new EventHandler(this.numSpeed_ValueChanged);

    this.btnPreview.Location = new Point(332, 317);

    this.btnPreview.Name = "btnPreview";

    this.btnPreview.Size = new Size(38, 25);

    this.btnPreview.TabIndex = 8;

    this.btnPreview.Text = "预览";

    this.btnPreview.UseVisualStyleBackColor = true;

    this.btnPreview.Click += new EventHandler(this.btnPreview_Click);

    this.commonPanel.Location = new Point(3, 3);

    this.commonPanel.Name = "commonPanel";

    this.commonPanel.Size = new Size(428, 94);

    this.commonPanel.TabIndex = 0;

    this.AutoScaleDimensions = new SizeF(6f, 12f);

    this.AutoScaleMode = AutoScaleMode.Font;

    this.Controls.Add(this.btnPreview);

    this.Controls.Add(this.numSpeed);

    this.Controls.Add(this.cboScroll);

    this.Controls.Add(this.cbTransparent);

    this.Controls.Add(this.btnFont);

    this.Controls.Add(this.btnFontColor);

    this.Controls.Add(this.labelFont);

    this.Controls.Add(this.btnBackColor);

    this.Controls.Add(this.labelSpeed);

    this.Controls.Add(this.labelScroll);

    this.Controls.Add(this.labelFontColor);

    this.Controls.Add(this.tbText);

    this.Controls.Add(this.labelBackColor);

    this.Controls.Add(this.labelText);

    this.Controls.Add(this.divider1);

    this.Controls.Add(this.commonPanel);

    this.Name = "SimpleTextPanel";

    this.Size = new Size(428, 423);

    ((ISupportInitialize)this.numSpeed).EndInit();

    this.ResumeLayout(false);

    this.PerformLayout();

   }

public SimpleTextPanel()

   {

    InitializeComponent();

    // These handlers add this panel's canvas, program and window ids to the common panel's events.
    commonPanel.WindowRectChanged += OnChangeWindowRect;

    commonPanel.WindowNameChanged += OnChangeWindowName;

    commonPanel.WindowBorderChanged += OnChangeWindowBorder;

   }

public void Initialize(int canvasId, int programId, WindowInfo windowInfo)

   {

    this.CanvasId = canvasId;

    this.ProgramId = programId;

    this.simpleTextInfo = windowInfo as SimpleTextInfo;

    commonPanel.Initialize(windowInfo, this);

    UpdateControls();

   }

void UpdateControls()

   {

    // The font is built before the flag is set. The button shows the font's face and style at the
    // button's own size, while its text carries the real point size.
    Font font = GetFontFromInfo();

    updatingControls = true;

    this.tbText.Text = simpleTextInfo.Text;

    this.btnBackColor.BackColor = simpleTextInfo.BackColor;

    this.btnFontColor.BackColor = simpleTextInfo.FontColor;

    this.btnFont.Font = new Font(font.Name, btnFont.Font.Size, font.Style);

    this.btnFont.Text = font.Name + "," + font.Size + "pt";

    this.cbTransparent.Checked = simpleTextInfo.Transparent;

    // Speed is read into a local first, because setting SelectedIndex runs UpdateSpeed with
    // numSpeed's old value. For example, stored -30 with numSpeed at 10: index 1 briefly writes
    // -10, then Value 30 writes -30 back.
    int speed = simpleTextInfo.Speed;

    // A sign encodes the direction: 0 means no scrolling, negative means left (index 1), positive
    // means right (index 2). The magnitude must fit numSpeed's 1 to 1000 range, which
    // NumericUpDown enforces.
    if (speed == 0)

       {

        this.cboScroll.SelectedIndex = 0;

        // With no scrolling, the speed box shows the default of 10.
        this.numSpeed.Value = new decimal(10);

       }

    else if (speed < 0)

       {

        this.cboScroll.SelectedIndex = 1;

        this.numSpeed.Value = new decimal(-speed);

       }

    else  {

        this.cboScroll.SelectedIndex = 2;

        this.numSpeed.Value = new decimal(speed);

       }

    UpdateSpeedControls();

    updatingControls = false;

   }

/// <summary>
/// Speed and preview are only meaningful while scrolling, so both are disabled when "none" is
/// selected.
/// </summary>
void UpdateSpeedControls()

   {

    if (cboScroll.SelectedIndex == 0)

       {

          this.numSpeed.Enabled = false;

          this.btnPreview.Enabled = false;

       }

    else  {

           this.numSpeed.Enabled = true;

          this.btnPreview.Enabled = true;

       }

   }

public void UpdateWindowRect()

   {

    commonPanel.UpdateWindowRect();

    // This raises an info change after the common panel refreshes, so listeners receive the new
    // geometry.
    OnChangeWindowInfo();

   }

public void HandleRendererEvent(object o)

   {

   }

void OnChangeWindowRect(Rectangle rect)

   {

    if (WindowRectChanged != null)

       {

        WindowRectChanged(CanvasId, ProgramId, Info.Id, rect);

       }

   }

void OnChangeWindowName(string name)

   {

    if (WindowNameChanged != null)

       {

        WindowNameChanged(CanvasId, ProgramId, Info.Id, name);

       }

   }

void OnChangeWindowInfo()

   {

    // This suppresses notifications during UpdateControls, although the handlers have already
    // written their values into simpleTextInfo.
    if (updatingControls)

      return;

    if (WindowInfoChanged != null)

       {

        WindowInfoChanged(CanvasId, ProgramId, Info.Id, simpleTextInfo);

       }

   }

void OnRendererCommand(Object o)

   {

      if (RendererCommand != null)

      {

         RendererCommand(CanvasId, ProgramId, Info.Id, o);

      }

   }

void OnChangeWindowBorder(int width, Color color)

   {

    if (WindowBorderChanged != null)

       {

        // The border reaches listeners as a two-item list, width then color.
        WindowBorderChanged(CanvasId, ProgramId, Info.Id, new List<Object>{ width, color});

       }

   }

private void btnBackColor_Click(object sender, EventArgs e)

   {

    ColorDialog dlg = new ColorDialog();

    dlg.FullOpen = true;

    dlg.Color = simpleTextInfo.BackColor;

    // On cancel, the info and the button stay unchanged.
    if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)

       return;

    simpleTextInfo.BackColor = dlg.Color;

    this.btnBackColor.BackColor = simpleTextInfo.BackColor;

    OnChangeWindowInfo();

   }

private void btnFontColor_Click(object sender, EventArgs e)

   {

    ColorDialog dlg = new ColorDialog();

    dlg.FullOpen = true;

    dlg.Color = simpleTextInfo.FontColor;

    if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)

       return;

    simpleTextInfo.FontColor = dlg.Color;

    this.btnFontColor.BackColor = simpleTextInfo.FontColor;

    OnChangeWindowInfo();

   }

private void btnFont_Click(object sender, EventArgs e)

   {

    FontDialog dlg = new FontDialog();

    dlg.Font = GetFontFromInfo();

    if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)

       return;

    Font font = dlg.Font;

    this.btnFont.Font = new Font(font.Name, btnFont.Font.Size, font.Style);

    this.btnFont.Text = font.Name + "," + font.Size + "pt";

    SetFontToInfo(font);

    OnChangeWindowInfo();

   }

private void cbTransparent_CheckedChanged(object sender, EventArgs e)

   {

    simpleTextInfo.Transparent = this.cbTransparent.Checked;

    OnChangeWindowInfo();

   }

private void tbText_TextChanged(object sender, EventArgs e)

   {

    simpleTextInfo.Text = this.tbText.Text;

    OnChangeWindowInfo();

   }

/// <summary>
/// The speed is recomputed before the controls are toggled, so a switch to "none" stores 0 at once.
/// </summary>
private void cboScroll_SelectedIndexChanged(object sender, EventArgs e)

   {

    UpdateSpeed();

    UpdateSpeedControls();

   }

private void numSpeed_ValueChanged(object sender, EventArgs e)

   {

    UpdateSpeed();

   }

private void btnPreview_Click(object sender, EventArgs e)

   {

    OnRendererCommand("Preview");

   }

/// <summary>
/// Combines the four flags into one FontStyle; Bold plus Underline, for example, yields
/// Bold|Underline.
/// </summary>
Font GetFontFromInfo()

   {

    FontStyle style = FontStyle.Regular;

    if (simpleTextInfo.Bold)

          style |= FontStyle.Bold;

    if (simpleTextInfo.Italic)

          style |= FontStyle.Italic;

    if (simpleTextInfo.Underline)

          style |= FontStyle.Underline;

    if (simpleTextInfo.Strikeout)

          style |= FontStyle.Strikeout;

    Font font = new Font(simpleTextInfo.FontName, simpleTextInfo.FontSize, style);

    return font;

   }

/// <summary>
/// Inverse of GetFontFromInfo; it copies name, size and every style flag.
/// </summary>
void SetFontToInfo(Font font)

   {

    simpleTextInfo.FontName = font.Name;

    simpleTextInfo.FontSize = font.Size;

    simpleTextInfo.Bold = font.Bold;

    simpleTextInfo.Italic = font.Italic;

    simpleTextInfo.Underline = font.Underline;

    simpleTextInfo.Strikeout = font.Strikeout;

   }

/// <summary>
/// Turns the direction and magnitude into the signed Speed: index 1 with value 50 gives -50, and
/// index 0 gives 0 whatever the box shows. The event is raised only when the value actually
/// changes.
/// </summary>
void UpdateSpeed()

   {

    int speed = (int)this.numSpeed.Value;

    if (cboScroll.SelectedIndex == 0)

       {

        speed = 0;

       }

    else if (cboScroll.SelectedIndex == 1)

       {

        speed = -speed;

       }

    if (simpleTextInfo.Speed != speed)

       {

        simpleTextInfo.Speed = speed;

        OnChangeWindowInfo();

       }

   }

}

}
