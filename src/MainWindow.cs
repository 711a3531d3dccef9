/*
 * A demo window with a navigation pane control docked at the left, holding four panes, and two
 * property grids on the right that edit that control and a notify popup while the program runs.
 * InitializeComponent creates, styles and docks every control, and wires the event handlers. The
 * Load handler then binds each grid to its object. The link label shows the popup, popup menu
 * clicks are matched by command key, and the pane tray's options menu opens a modal dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NavigationPanes
{
	public class MainWindow : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageListSmall;
		private System.Windows.Forms.ImageList imageListLarge;
		private BitLaboratory.Windows.NavigationPanes.NavigationPane Tools;
		private BitLaboratory.Windows.NavigationPanes.NavigationPane Home;
		private BitLaboratory.Windows.NavigationPanes.NavigationPane Settings;
		private BitLaboratory.Windows.NavigationPanes.NavigationPane About;
		private BitLaboratory.Windows.NavigationPanes.NavigationPaneControl _control;
		private System.Windows.Forms.PropertyGrid _propertyNavigation;
		private System.Windows.Forms.TreeView _treeView;
		private BitLaboratory.Windows.NavigationPanes.NavigationContainer _container;
		private BitLaboratory.Windows.NavigationPanes.NavigationContainer _notifyPropertyContainer;
		private System.Windows.Forms.PropertyGrid _notifyPropertyNavigation;
		private System.Windows.Forms.LinkLabel _labelShowPopup;
		private BitLaboratory.Windows.NavigationPanes.NavigationPaneHeader _navigationPaneHeader;
		private System.Windows.Forms.Panel _popupPanel;
		private System.Windows.Forms.Splitter _verSplitter;
		private System.Windows.Forms.Splitter _hrzSplitter;
        private BitLaboratory.Windows.NavigationPanes.PopupMenus.PopupMenuCommand _popupMenuOne;
        private BitLaboratory.Windows.NavigationPanes.NotifyPopup _notify;

		public MainWindow()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components, such as the two image lists created with this container,
			// are released here. The base call runs in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainWindow));
            this._control = new BitLaboratory.Windows.NavigationPanes.NavigationPaneControl();
            this.Home = new BitLaboratory.Windows.NavigationPanes.NavigationPane();
            this._treeView = new System.Windows.Forms.TreeView();
            this.Tools = new BitLaboratory.Windows.NavigationPanes.NavigationPane();
            this._navigationPaneHeader = new BitLaboratory.Windows.NavigationPanes.NavigationPaneHeader();
            this.Settings = new BitLaboratory.Windows.NavigationPanes.NavigationPane();
            this.About = new BitLaboratory.Windows.NavigationPanes.NavigationPane();
            this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.imageListSmall = new System.Windows.Forms.ImageList(this.components);
            this._container = new BitLaboratory.Windows.NavigationPanes.NavigationContainer();
            this._propertyNavigation = new System.Windows.Forms.PropertyGrid();
            this._verSplitter = new System.Windows.Forms.Splitter();
            this._notify = new BitLaboratory.Windows.NavigationPanes.NotifyPopup();
            this._popupMenuOne = new BitLaboratory.Windows.NavigationPanes.PopupMenus.PopupMenuCommand(new BitLaboratory.Windows.NavigationPanes.PopupMenus.PopupMenuCommand[0]);
            this._notifyPropertyContainer = new BitLaboratory.Windows.NavigationPanes.NavigationContainer();
            this._notifyPropertyNavigation = new System.Windows.Forms.PropertyGrid();
            this._popupPanel = new System.Windows.Forms.Panel();
            this._labelShowPopup = new System.Windows.Forms.LinkLabel();
            this._hrzSplitter = new System.Windows.Forms.Splitter();
            this._control.SuspendLayout();
            this.Home.SuspendLayout();
            this.Tools.SuspendLayout();
            this._container.SuspendLayout();
            this._notifyPropertyContainer.SuspendLayout();
            this._popupPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _control
            // 
            this._control.BackColor = System.Drawing.SystemColors.Window;
            this._control.BorderColor = System.Drawing.Color.DarkGray;
            this._control.Controls.Add(this.Home);
            this._control.Controls.Add(this.Tools);
            this._control.Controls.Add(this.Settings);
            this._control.Controls.Add(this.About);
            this._control.Cursor = System.Windows.Forms.Cursors.Default;
            this._control.Dock = System.Windows.Forms.DockStyle.Left;
            this._control.GradientStyle = BitLaboratory.Windows.NavigationPanes.Drawing.GradientStyle.ForwardDiagonal;
            this._control.LargeImageList = this.imageListLarge;
            this._control.Location = new System.Drawing.Point(0, 0);
            this._control.Name = "_control";
            this._control.PaneGradient.Angle = 90;
            this._control.PaneGradient.EndColor = System.Drawing.Color.Silver;
            this._control.PaneGradient.StartColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this._control.PaneHighlightGradient.Angle = 90;
            this._control.PaneHighlightGradient.EndColor = System.Drawing.Color.FromArgb(247, 192, 91);
            this._control.PaneHighlightGradient.StartColor = System.Drawing.Color.FromArgb(255, 255, 220);
            this._control.PaneSelectedGradient.Angle = 90;
            this._control.PaneSelectedGradient.EndColor = System.Drawing.Color.FromArgb(238, 149, 21);
            this._control.PaneSelectedGradient.StartColor = System.Drawing.Color.FromArgb(251, 230, 148);
            this._control.PaneSelectedHighlightGradient.Angle = 90;
            this._control.PaneSelectedHighlightGradient.EndColor = System.Drawing.Color.FromArgb(247, 218, 124);
            this._control.PaneSelectedHighlightGradient.StartColor = System.Drawing.Color.FromArgb(232, 127, 8);
            this._control.PanesTrayOptions.HighlightColor = System.Drawing.Color.FromArgb(255, 238, 194);
            this._control.PanesTrayOptions.SelectedColor = System.Drawing.Color.FromArgb(255, 192, 111);
            this._control.PanesTrayOptions.ShowOptionsMenu = true;
            this._control.PaneTextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this._control.PaneTextForeColor = System.Drawing.Color.Black;
            this._control.PaneTitleFont = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this._control.PaneTitleForeColor = System.Drawing.Color.White;
            this._control.PaneTitleGradient.Angle = 90;
            this._control.PaneTitleGradient.EndColor = System.Drawing.Color.Gray;
            this._control.PaneTitleGradient.StartColor = System.Drawing.Color.Silver;
            this._control.SelectedIndex = 0;
            this._control.Size = new System.Drawing.Size(167, 659);
            this._control.SmallImageList = this.imageListSmall;
            this._control.SplitterGradient.Angle = 90;
            this._control.SplitterGradient.EndColor = System.Drawing.Color.DarkGray;
            this._control.SplitterGradient.StartColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this._control.TabIndex = 0;
            this._control.UseVisualStyles = false;
            this._control.PanesTrayOptionsMenuClick += new System.EventHandler(this.OnPanesTrayOptions);
            // 
            // Home
            // 
            this.Home.Controls.Add(this._treeView);
            this.Home.LargeImageIndex = 0;
            this.Home.Name = "Home";
            this.Home.SmallImageIndex = 2;
            // 
            // _treeView
            // 
            this._treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._treeView.ImageIndex = -1;
            this._treeView.Location = new System.Drawing.Point(0, 0);
            this._treeView.Name = "_treeView";
            this._treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            new System.Windows.Forms.TreeNode("Navigation Panes", new System.Windows.Forms.TreeNode[] {
                    new System.Windows.Forms.TreeNode("Pane 1"),
                    new System.Windows.Forms.TreeNode("Pane 2")})});
            this._treeView.SelectedImageIndex = -1;
            this._treeView.Size = new System.Drawing.Size(165, 503);
            this._treeView.TabIndex = 0;
            // 
            // Tools
            // 
            this.Tools.Controls.Add(this._navigationPaneHeader);
            this.Tools.LargeImageIndex = 1;
            this.Tools.Name = "Tools";
            this.Tools.SmallImageIndex = 0;
            // 
            // _navigationPaneHeader
            // 
            this._navigationPaneHeader.AdditionalTitle = "Test";
            this._navigationPaneHeader.AdditionalTitleFont = new System.Drawing.Font("Tahoma", 8.25F);
            this._navigationPaneHeader.AdditionalTitleForeColor = System.Drawing.SystemColors.ControlText;
            this._navigationPaneHeader.BackColor = System.Drawing.SystemColors.Window;
            this._navigationPaneHeader.BottomLineColor = System.Drawing.SystemColors.ControlDark;
            this._navigationPaneHeader.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._navigationPaneHeader.GradientStyle = BitLaboratory.Windows.NavigationPanes.Drawing.GradientStyle.ForwardDiagonal;
            this._navigationPaneHeader.HeaderGradient.Angle = 90;
            this._navigationPaneHeader.HeaderGradient.EndColor = System.Drawing.Color.Silver;
            this._navigationPaneHeader.HeaderGradient.StartColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this._navigationPaneHeader.HeaderHeight = 19;
            this._navigationPaneHeader.Location = new System.Drawing.Point(0, -156);
            this._navigationPaneHeader.Name = "_navigationPaneHeader";
            this._navigationPaneHeader.SingleLineColor = System.Drawing.SystemColors.ControlDark;
            this._navigationPaneHeader.Size = new System.Drawing.Size(200, 156);
            this._navigationPaneHeader.TabIndex = 1;
            this._navigationPaneHeader.Title = ".NET Tools";
            this._navigationPaneHeader.TitleFont = new System.Drawing.Font("Tahoma", 8.25F);
            this._navigationPaneHeader.TitleForeColor = System.Drawing.SystemColors.ControlText;
            this._navigationPaneHeader.TopLineColor = System.Drawing.SystemColors.ControlLight;
            this._navigationPaneHeader.UsingThemes = BitLaboratory.Windows.NavigationPanes.Themes.UsingThemes.XP;
            // 
            // Settings
            // 
            this.Settings.LargeImageIndex = 2;
            this.Settings.Name = "Settings";
            this.Settings.SmallImageIndex = 1;
            // 
            // About
            // 
            this.About.LargeImageIndex = 3;
            this.About.Name = "About";
            // 
            // imageListLarge
            // 
            this.imageListLarge.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imageListLarge.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageListSmall
            // 
            this.imageListSmall.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmall.ImageStream")));
            this.imageListSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _container
            // 
            this._container.BackColor = System.Drawing.SystemColors.Window;
            this._container.BorderColor = System.Drawing.Color.DarkGray;
            this._container.BorderWidth = 1;
            this._container.Controls.Add(this._propertyNavigation);
            this._container.Dock = System.Windows.Forms.DockStyle.Fill;
            this._container.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this._container.ForeColor = System.Drawing.Color.White;
            this._container.GradientStyle = BitLaboratory.Windows.NavigationPanes.Drawing.GradientStyle.ForwardDiagonal;
            this._container.HeaderGradient.Angle = 90;
            this._container.HeaderGradient.EndColor = System.Drawing.Color.Gray;
            this._container.HeaderGradient.StartColor = System.Drawing.Color.Silver;
            this._container.HeaderHeight = 24;
            this._container.Icon = ((System.Drawing.Icon)(resources.GetObject("_container.Icon")));
            this._container.Location = new System.Drawing.Point(170, 0);
            this._container.Name = "_container";
            this._container.Size = new System.Drawing.Size(557, 381);
            this._container.TabIndex = 1;
            this._container.Text = "Navigation Panes Properties";
            this._container.UseVisualStyles = false;
            // 
            // _propertyNavigation
            // 
            this._propertyNavigation.BackColor = System.Drawing.SystemColors.Control;
            this._propertyNavigation.CommandsForeColor = System.Drawing.SystemColors.Control;
            this._propertyNavigation.CommandsVisibleIfAvailable = true;
            this._propertyNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this._propertyNavigation.Font = new System.Drawing.Font("Arial", 9F);
            this._propertyNavigation.LargeButtons = false;
            this._propertyNavigation.LineColor = System.Drawing.SystemColors.ScrollBar;
            this._propertyNavigation.Location = new System.Drawing.Point(0, 0);
            this._propertyNavigation.Name = "_propertyNavigation";
            this._propertyNavigation.Size = new System.Drawing.Size(555, 355);
            this._propertyNavigation.TabIndex = 3;
            this._propertyNavigation.Text = "PropertyGrid";
            this._propertyNavigation.ViewBackColor = System.Drawing.SystemColors.Window;
            this._propertyNavigation.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // _verSplitter
            // 
            this._verSplitter.Location = new System.Drawing.Point(167, 0);
            this._verSplitter.Name = "_verSplitter";
            this._verSplitter.Size = new System.Drawing.Size(3, 659);
            this._verSplitter.TabIndex = 2;
            this._verSplitter.TabStop = false;
            // 
            // _notify
            // 
            this._notify.BackgroundGradient.Angle = 90;
            this._notify.BackgroundGradient.EndColor = System.Drawing.Color.Silver;
            this._notify.BackgroundGradient.StartColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this._notify.BorderColor = System.Drawing.Color.DarkGray;
            this._notify.Button1Options.ImageIndex = 0;
            this._notify.Button1Options.ToolTip = "This is a First button";
            this._notify.Button2Options.ImageIndex = 2;
            this._notify.Button2Options.ToolTip = "This is a Second button";
            this._notify.CloseButtonToolTip = "Close Popup";
            this._notify.ColorScheme = BitLaboratory.Windows.NavigationPanes.Popup.ColorScheme.Custom;
            this._notify.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._notify.ForeColor = System.Drawing.Color.Maroon;
            this._notify.GradientStyle = BitLaboratory.Windows.NavigationPanes.Drawing.GradientStyle.ForwardDiagonal;
            this._notify.HighlightColor = System.Drawing.Color.FromArgb(255, 238, 194);
            this._notify.Icon = ((System.Drawing.Icon)(resources.GetObject("_notify.Icon")));
            this._notify.Image = ((System.Drawing.Image)(resources.GetObject("_notify.Image")));
            this._notify.ImageList = this.imageListSmall;
            this._notify.MenuItems.AddRange(new BitLaboratory.Windows.NavigationPanes.PopupMenus.PopupMenuCommand[] {
                                                             this._popupMenuOne});
            this._notify.Opacity = 0.95;
            this._notify.PopupLocation = new System.Drawing.Point(475, 460);
            this._notify.PopupSize = new System.Drawing.Size(330, 75);
            this._notify.Position = BitLaboratory.Windows.NavigationPanes.DisplayPosition.Left;
            this._notify.SelectColor = System.Drawing.Color.FromArgb(254, 128, 62);
            this._notify.Shadow = true;
            this._notify.SizeGripGradient.Angle = 90;
            this._notify.SizeGripGradient.EndColor = System.Drawing.Color.Gray;
            this._notify.SizeGripGradient.StartColor = System.Drawing.Color.Silver;
            this._notify.Text = "BitLaboratory Notify Popup compnent.";
            this._notify.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._notify.TextBehavior = BitLaboratory.Windows.NavigationPanes.Popup.TextBehavior.Fade;
            this._notify.UseVisualStyles = false;
            this._notify.MenuItemClick += new BitLaboratory.Windows.NavigationPanes.NotifyMenuEventHandler(this.OnNotifyMenuClick);
            // 
            // _popupMenuOne
            // 
            this._popupMenuOne.Break = false;
            this._popupMenuOne.Checked = false;
            this._popupMenuOne.Description = "This is Description";
            this._popupMenuOne.Enabled = true;
            this._popupMenuOne.Icon = null;
            this._popupMenuOne.Image = null;
            this._popupMenuOne.Key = "PopupMenuOneClick";
            this._popupMenuOne.Shortcut = System.Windows.Forms.Shortcut.None;
            this._popupMenuOne.State = null;
            this._popupMenuOne.Text = "Click Menu One";
            this._popupMenuOne.Visible = true;
            // 
            // _notifyPropertyContainer
            // 
            this._notifyPropertyContainer.BackColor = System.Drawing.SystemColors.Window;
            this._notifyPropertyContainer.BorderColor = System.Drawing.Color.DarkGray;
            this._notifyPropertyContainer.BorderWidth = 1;
            this._notifyPropertyContainer.Controls.Add(this._notifyPropertyNavigation);
            this._notifyPropertyContainer.Controls.Add(this._popupPanel);
            this._notifyPropertyContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._notifyPropertyContainer.Font = new System.Drawing.Font("Arial", 12.25F, System.Drawing.FontStyle.Bold);
            this._notifyPropertyContainer.ForeColor = System.Drawing.Color.White;
            this._notifyPropertyContainer.GradientStyle = BitLaboratory.Windows.NavigationPanes.Drawing.GradientStyle.ForwardDiagonal;
            this._notifyPropertyContainer.HeaderGradient.Angle = 90;
            this._notifyPropertyContainer.HeaderGradient.EndColor = System.Drawing.Color.Gray;
            this._notifyPropertyContainer.HeaderGradient.StartColor = System.Drawing.Color.Silver;
            this._notifyPropertyContainer.HeaderHeight = 24;
            this._notifyPropertyContainer.Icon = ((System.Drawing.Icon)(resources.GetObject("_notifyPropertyContainer.Icon")));
            this._notifyPropertyContainer.Location = new System.Drawing.Point(170, 381);
            this._notifyPropertyContainer.Name = "_notifyPropertyContainer";
            this._notifyPropertyContainer.Size = new System.Drawing.Size(557, 278);
            this._notifyPropertyContainer.TabIndex = 5;
            this._notifyPropertyContainer.Text = "Notify Popup Properties";
            this._notifyPropertyContainer.UseVisualStyles = false;
            // 
            // _notifyPropertyNavigation
            // 
            this._notifyPropertyNavigation.BackColor = System.Drawing.SystemColors.Control;
            this._notifyPropertyNavigation.CommandsForeColor = System.Drawing.SystemColors.Control;
            this._notifyPropertyNavigation.CommandsVisibleIfAvailable = true;
            this._notifyPropertyNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this._notifyPropertyNavigation.Font = new System.Drawing.Font("Arial", 9F);
            this._notifyPropertyNavigation.LargeButtons = false;
            this._notifyPropertyNavigation.LineColor = System.Drawing.SystemColors.ScrollBar;
            this._notifyPropertyNavigation.Location = new System.Drawing.Point(0, 0);
            this._notifyPropertyNavigation.Name = "_notifyPropertyNavigation";
            this._notifyPropertyNavigation.Size = new System.Drawing.Size(555, 220);
            this._notifyPropertyNavigation.TabIndex = 3;
            this._notifyPropertyNavigation.Text = "PropertyGrid";
            this._notifyPropertyNavigation.ViewBackColor = System.Drawing.SystemColors.Window;
            this._notifyPropertyNavigation.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // _popupPanel
            // 
            this._popupPanel.Controls.Add(this._labelShowPopup);
            this._popupPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._popupPanel.Location = new System.Drawing.Point(0, 220);
            this._popupPanel.Name = "_popupPanel";
            this._popupPanel.Size = new System.Drawing.Size(555, 32);
            this._popupPanel.TabIndex = 4;
            // 
            // _labelShowPopup
            // 
            this._labelShowPopup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._labelShowPopup.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this._labelShowPopup.LinkColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this._labelShowPopup.Location = new System.Drawing.Point(456, 8);
            this._labelShowPopup.Name = "_labelShowPopup";
            this._labelShowPopup.Size = new System.Drawing.Size(88, 16);
            this._labelShowPopup.TabIndex = 0;
            this._labelShowPopup.TabStop = true;
            this._labelShowPopup.Text = "Show Popup";
            this._labelShowPopup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._labelShowPopup_LinkClicked);
            // 
            // _hrzSplitter
            // 
            this._hrzSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._hrzSplitter.Location = new System.Drawing.Point(170, 378);
            this._hrzSplitter.Name = "_hrzSplitter";
            this._hrzSplitter.Size = new System.Drawing.Size(557, 3);
            this._hrzSplitter.TabIndex = 6;
            this._hrzSplitter.TabStop = false;
            // 
            // MainWindow
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(727, 659);
            this.Controls.Add(this._hrzSplitter);
            this.Controls.Add(this._container);
            this.Controls.Add(this._notifyPropertyContainer);
            this.Controls.Add(this._verSplitter);
            this.Controls.Add(this._control);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainWindow";
            this.Text = "BitLaboratory Navigation Panes";
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this._control.ResumeLayout(false);
            this.Home.ResumeLayout(false);
            this.Tools.ResumeLayout(false);
            this._container.ResumeLayout(false);
            this._notifyPropertyContainer.ResumeLayout(false);
            this._popupPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// Runs after InitializeComponent, so both grids show the objects already configured, and
		/// edits made in a grid act on the live controls.
		/// </summary>
		private void MainWindow_Load(object sender, EventArgs e)
		{
			_propertyNavigation.SelectedObject		= _control; 
			_notifyPropertyNavigation.SelectedObject = _notify;
		}

		private void OnPanesTrayOptions(object sender, EventArgs e)
		{
			PanesTrayOptions opts = new PanesTrayOptions();
			// The dialog is modal and owned by _control. It is disposed here because a form shown
			// with ShowDialog is not disposed when it closes.
			opts.ShowDialog(_control);
			opts.Dispose();
		}

		private void _labelShowPopup_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			_notify.Show();
		}

		private void OnNotifyMenuClick(object sender, BitLaboratory.Windows.NavigationPanes.NotifyMenuEventArgs e)
		{
            // The key must equal the string set on _popupMenuOne.Key. Any other key is ignored.
            switch (e.MenuCommand.Key)
            {
                case "PopupMenuOneClick":
                    MessageBox.Show(e.MenuCommand.Key, "Notify Popup");
                    break;
            }
		}
	}
}
