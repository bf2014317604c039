namespace Com.Zensalix.Windows.Controls
{
	using System;
	
using System.Drawing;
using System.Windows.Forms;
using Com.Zensalix.Common.Util;

/// <summary>
/// Versions Form class.
/// </summary>
public class VersionForm : Form
	{
	/// <summary>
	/// The form of application.
	/// </summary>
	protected readonly Form MainForm;
	protected virtual ContentAlignment TextAlign {
		// Text is centered when there is no logo and left-aligned beside one.
		get{ return Logo == null ? ContentAlignment.TopCenter : ContentAlignment.TopLeft;}
		}

	/// <summary>
	/// Width of the column reserved for the logo; a narrower logo is centered within it.
	/// </summary>
	private int m_logoWidth = 80;
	/// <summary>
	/// Width to locate Logo Control
	/// </summary>
	protected virtual int LogoWidth {
		get{ return m_logoWidth;} 
		set{ m_logoWidth = value;} 	
		}
	private PictureBox m_logo = new PictureBox();
	/// <summary>
	/// Logo control
	/// </summary>
	protected virtual PictureBox LogoControl {
		get{ return m_logo;}
		set{ m_logo = value;}
		}
	/// <summary>
	/// Logo image accessor.
	/// </summary>
	public Image Logo {
		get {return LogoControl.Image;}
		set {LogoControl.Image = value;}
		}
	private LinkLabel m_link = new LinkLabel();
	private LinkLabel Link {
		get{ return m_link;}
		set{ m_link = value;}
		}
	private Label m_productLabel = new Label();
	protected virtual Label ProductLabel {
		get{ return m_productLabel;}
		set{ m_productLabel = value;}
		}
	public string SoftwareName {
		get{return ProductLabel.Text;}
		set{ProductLabel.Text = value;}
		}
	private Label m_versionLabel = new Label();
	protected virtual Label VersionLabel {
		get{ return m_versionLabel;}
		set{ m_versionLabel = value;}
		}
	public string Version {
		get{return VersionLabel.Text;}
		set{VersionLabel.Text = value;}
		}
	private Label m_companyLabel = new Label();
	protected virtual Label CompanyLabel {
		get{ return m_companyLabel;}
		set{ m_companyLabel = value;}
		}
	public string Company{
		get{return m_company;}
		set{m_company = value;}
		}
	public string CompanyPrefix{
		get{return m_companyPrefix;}
		set{m_companyPrefix = value;}
		}
	public string CompanySuffix{
		get{return m_companySuffix;}
		set{m_companySuffix = value;}
		}
	private Label m_copyrightLabel = new Label();
	protected virtual Label CopyrightLabel {
		get{ return m_copyrightLabel;}
		set{ m_copyrightLabel = value;}
		}
	public string Copyright {
		get{return m_copyright;}
		set{m_copyright = value;}
		}

	public string CopyrightPrefix{
		get{return m_copyrightPrefix;}
		set{m_copyrightPrefix = value;}
		}
	public string CopyrightSuffix{
		get{return m_copyrightSuffix;}
		set{m_copyrightSuffix = value;}
		}
	private readonly Button OKButton = new Button();
	protected VersionForm() : this(null) {}
	/// <param name="mainForm"></param>
	public VersionForm(Form mainForm) {
		MainForm = mainForm;
		StartPosition = FormStartPosition.CenterParent;
		ShowInTaskbar = false;
		FormBorderStyle = FormBorderStyle.FixedToolWindow;
		// MainForm is used only here, to take its product name, version and company.
		SoftwareName = MainForm != null ? MainForm.ProductName : ProductName;
		Version = "Version " + (MainForm != null ? MainForm.ProductVersion : ProductVersion);
		Company = (MainForm != null ? MainForm.CompanyName : CompanyName);
		ClientSize = new Size(315, 195);
		this.Text = "バージョン情報";
		// The logo starts empty. Callers set Logo before the form is created to show one.
		Logo = null;
		}
	private string m_company = String.Empty;
	private string m_companyPrefix = "Produced by ";
	private string m_companySuffix = String.Empty;

	private string m_copyright = String.Empty;
	private string m_copyrightPrefix = "Copyright (C) ";
	private string m_copyrightSuffix = " All Rights Reserved.";

	/// <summary>
	/// Initializer
	/// </summary>
	private void InitializeComponent() {
		SetControlsProperties();
		Controls.AddRange(GetControls());
		}
	/// <summary>
	/// This runs once, when the form is created, so later changes to the properties do not relayout
	/// the form.
	/// </summary>
	protected virtual void SetControlsProperties() {
		ContentAlignment alignment = TextAlign;
		LogoControl.Location = new Point(ControlsConfig.XInterval, ControlsConfig.YInterval);
		if(LogoControl.Image == null) {
			// The hidden 1×1 box means labels start at 3 + 1 + 3 = 7 when there is no logo.
			LogoControl.Size = new Size(1, 1);
			LogoControl.Visible = false;
			} else	LogoControl.Size = LogoControl.Image.Size;
		int labelX = GetLabelLocationX();
		// Labels start 6 pixels down, and each placed label moves top down by its height plus 3.
		int top = ControlsConfig.YInterval * 2;
		int labelWidth = ClientSize.Width - labelX; 
		if(StringUtils.IsNotEmpty(ProductLabel.Text)) {
			ProductLabel.Location = new Point(labelX, top);
			ProductLabel.Width = labelWidth;
			ProductLabel.TextAlign = alignment;
			top += ProductLabel.Height + ControlsConfig.YInterval;
			}
		if(StringUtils.IsNotEmpty(VersionLabel.Text)) {
			VersionLabel.Location = new Point(labelX, top);
			VersionLabel.Width = labelWidth;
			VersionLabel.TextAlign = alignment;
			top += VersionLabel.Height + ControlsConfig.YInterval;
			}
		if(StringUtils.IsNotEmpty(Company)) {
			CompanyLabel.Location = new Point(labelX, top);
			CompanyLabel.Width = labelWidth;
			CompanyLabel.Text = CompanyPrefix + Company + CompanySuffix;
			CompanyLabel.TextAlign = alignment;
			top += CompanyLabel.Height + ControlsConfig.YInterval;
			}
		if(LogoControl.Image != null) {
			// The logo is centered against the label block. For example, with top at 58 and a
			// 32×32 logo: y = (58 - 3 - 32) / 2 = 11, and x = (80 - 32) / 2 = 24, giving location
			// (27, 14).
			int y = (top - ControlsConfig.YInterval - LogoControl.Height) / 2;
			int x =  0;
			if(LogoControl.Width > LogoWidth) x = 0; else x = (LogoWidth - LogoControl.Width) / 2;
			LogoControl.Location = new Point(ControlsConfig.XInterval + x, ControlsConfig.YInterval + y);
			}
		if(StringUtils.IsNotEmpty(Copyright)) {
			CopyrightLabel.Location = new Point(ControlsConfig.XInterval, top);
			CopyrightLabel.Text = CopyrightPrefix + Copyright + CopyrightSuffix;
			CopyrightLabel.Width = ClientSize.Width - 2 * ControlsConfig.XInterval;
			CopyrightLabel.Height = ClientSize.Height - CopyrightLabel.Location.Y - OKButton.Height;
			CopyrightLabel.TextAlign = ContentAlignment.TopCenter;
			top += CopyrightLabel.Height + ControlsConfig.YInterval;
			}
		OKButton.Text = "OK";
		OKButton.Dock = DockStyle.Bottom;
		// Setting AcceptButton lets Enter press OK, which closes the form.
		AcceptButton = OKButton;
		OKButton.Click += new EventHandler(OnOK);
		}
	/// <summary>
	/// All labels are returned, even those with empty text, which stay at their default location.
	/// </summary>
	protected virtual Control[] GetControls() {
		return new Control[]{ProductLabel, CompanyLabel, VersionLabel,
								CopyrightLabel, LogoControl, Link, OKButton};
		}
	protected virtual int GetLabelLocationX() {
		if(LogoControl.Image != null && LogoWidth >= LogoControl.Image.Width) return LogoControl.Location.X + LogoWidth + ControlsConfig.XInterval;
		return LogoControl.Location.X + LogoControl.Width + ControlsConfig.XInterval;
		}
	/// <summary>
	/// Layout runs before the base call, so the controls exist with their final positions when
	/// creation finishes.
	/// </summary>
	protected override void OnCreateControl() { InitializeComponent(); base.OnCreateControl(); }
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected virtual void OnOK(object sender, EventArgs e) { Close(); }

	}
}
