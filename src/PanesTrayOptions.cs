/*
 * A modal dialog lets the user reorder the panes of a NavigationPaneControl and choose which ones
 * are visible. ShowDialog(panes) stores the control, fills a checked list with its panes (checked
 * means Visible) and shows the form. Edits happen only in the list, and ProcessActions writes them
 * back to the control only when the dialog returns OK. Move Up and Move Down shift the selected
 * items by removing and reinserting them, then restore the selection. Changes in selection enable
 * or disable the two move buttons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NavigationPanes
{
    public class PanesTrayOptions : Form
    {
        private GroupBox groupBox1;
        private Button _moveUp;
        private Button _moveDown;
        private Button _reset;
        private BitLaboratory.Windows.NavigationPanes.NavigationPaneControl    _panes;
        private Button          _ok;
        private Button _cancel;
        private CheckedListBox  _panesList;
        private Container       components=null;

        public PanesTrayOptions()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing && components!=null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources=new System.Resources.ResourceManager(typeof(PanesTrayOptions));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._moveUp = new System.Windows.Forms.Button();
			this._moveDown = new System.Windows.Forms.Button();
			this._reset = new System.Windows.Forms.Button();
			this._ok = new System.Windows.Forms.Button();
			this._cancel = new System.Windows.Forms.Button();
			this._panesList = new System.Windows.Forms.CheckedListBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// groupBox1
			this.groupBox1.Controls.Add(this._panesList);
			this.groupBox1.Location = new System.Drawing.Point(8, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(232, 160);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Display buttons in this order";
			// _moveUp
			this._moveUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._moveUp.Location = new System.Drawing.Point(248, 8);
			this._moveUp.Name = "_moveUp";
			this._moveUp.TabIndex = 3;
			this._moveUp.Text = "Move Up";
			this._moveUp.Click += new System.EventHandler(this.OnMoveUpClick);
			// _moveDown
			this._moveDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._moveDown.Location = new System.Drawing.Point(248, 40);
			this._moveDown.Name = "_moveDown";
			this._moveDown.TabIndex = 4;
			this._moveDown.Text = "Move Down";
			this._moveDown.Click += new System.EventHandler(this.OnMoveDownClick);
			// _reset
			this._reset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._reset.Location = new System.Drawing.Point(248, 80);
			this._reset.Name = "_reset";
			this._reset.TabIndex = 5;
			this._reset.Text = "Reset";
			this._reset.Click += new System.EventHandler(this.OnResetClick);
			// _ok
			this._ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._ok.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._ok.Location = new System.Drawing.Point(160, 168);
			this._ok.Name = "_ok";
			this._ok.TabIndex = 1;
			this._ok.Text = "OK";
			this._ok.Click += new System.EventHandler(this.OnOKClick);
			// _cancel
			this._cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._cancel.Location = new System.Drawing.Point(248, 168);
			this._cancel.Name = "_cancel";
			this._cancel.TabIndex = 2;
			this._cancel.Text = "Cancel";
			this._cancel.Click += new System.EventHandler(this.OnCancel);
			// _panesList
			this._panesList.Location = new System.Drawing.Point(8, 16);
			this._panesList.Name = "_panesList";
			this._panesList.Size = new System.Drawing.Size(216, 139);
			this._panesList.TabIndex = 0;
			this._panesList.SelectedIndexChanged+=new EventHandler(OnSelectedIndexChanged);
			// PanesTrayOptions
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(330, 199);
			this.Controls.Add(this._cancel);
			this.Controls.Add(this._ok);
			this.Controls.Add(this._reset);
			this.Controls.Add(this._moveDown);
			this.Controls.Add(this._moveUp);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "PanesTrayOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PanesTrayOptions";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Clears the control's collection and re-adds every list item, so the list's top-to-bottom
        /// order becomes the pane order and each pane's Visible follows its check box.
        /// </summary>
        private void ProcessActions()
        {
            _panes.NavigationPanes.Clear();
            for(int i=0;i<_panesList.Items.Count;i++)
            {
                BitLaboratory.Windows.NavigationPanes.NavigationPane pane=(BitLaboratory.Windows.NavigationPanes.NavigationPane)_panesList.Items[i];
                pane.Visible=_panesList.CheckedItems.Contains(pane);
                _panes.NavigationPanes.Add(pane);
            }
        }

        /// <summary>
        /// _panes is stored before FillList runs because FillList reads it.
        /// </summary>
        public void ShowDialog(BitLaboratory.Windows.NavigationPanes.NavigationPaneControl panes)
        {
            _panes=panes;
            FillList();
            // The OK and Cancel buttons set DialogResult, so Cancel or closing the window leaves
            // the control's panes untouched.
            if(base.ShowDialog()==DialogResult.OK)
            {
                ProcessActions();
            }
        }

        private void FillList()
        {
            // After a refill the list has no selection, so both move buttons start disabled until
            // OnSelectedIndexChanged enables them.
            _moveDown.Enabled=false;
            _moveUp.Enabled=false;
            _panesList.Items.Clear();
            int itemIndex;
            foreach(BitLaboratory.Windows.NavigationPanes.NavigationPane pane in _panes.NavigationPanes)
            {
                // Add returns the new item's index, which is used to copy pane.Visible into the
                // check box.
                itemIndex=_panesList.Items.Add(pane);
                _panesList.SetItemChecked(itemIndex,pane.Visible);
            }
        }

        private void OnCancel(object sender, EventArgs e)
        {
            Close();
        }
        private void OnOKClick(object sender, EventArgs e)
        {
            Close();
        }
        private void OnMoveUpClick(object sender, EventArgs e)
        {
            ListBox.SelectedIndexCollection selection = _panesList.SelectedIndices;           
            // Target indices are collected first and applied after the loop, because moving items
            // disturbs the selection.
            int[] newSelection=new int[selection.Count];
            for(int i=0;i<selection.Count;i++)
            {
                int index=selection[i];
                if(i>=0 && i<_panesList.Items.Count-1)
                {
                    BitLaboratory.Windows.NavigationPanes.NavigationPane pane=(BitLaboratory.Windows.NavigationPanes.NavigationPane)_panesList.Items[index];
                    bool isChecked=_panesList.GetItemChecked(index);
                    _panesList.Items.RemoveAt(index);
                    _panesList.Items.Insert(index-1,pane);
                    // RemoveAt and Insert drop the check state, so the item's own state is set again.
                    _panesList.SetItemChecked(index-1,isChecked);
                }                
                newSelection[i]=index-1;
            }
            // Reselecting at the shifted positions keeps the moved items selected; for example,
            // items selected at 2 and 3 end up selected at 1 and 2.
            _panesList.ClearSelected();
            foreach(int index in newSelection)
                _panesList.SetSelected(index,true);
        }
        private void OnMoveDownClick(object sender, EventArgs e)
        {
            ListBox.SelectedIndexCollection selection = _panesList.SelectedIndices;
            int[] newSelection=new int[selection.Count];
            // The loop runs from the bottom selection upward. With items 1 and 2 selected, item 2
            // moves to 3 first and then item 1 moves to 2, so the two never swap with each other.
            for(int i=selection.Count-1;i>=0;i--)
            {
                int index=selection[i];
                if(i>=0 && i<_panesList.Items.Count-1)
                {
                    BitLaboratory.Windows.NavigationPanes.NavigationPane pane=(BitLaboratory.Windows.NavigationPanes.NavigationPane)_panesList.Items[index];
                    bool isChecked=_panesList.GetItemChecked(index);
                    _panesList.Items.RemoveAt(index);
                    _panesList.Items.Insert(index+1,pane);
                    _panesList.SetItemChecked(index+1,isChecked);
                }                
                newSelection[i]=index+1;
            }
            // The moved items are reselected at their new positions, one below where they were.
            _panesList.ClearSelected();
            foreach(int index in newSelection)
                _panesList.SetSelected(index,true);
        }

        /// <summary>
        /// Reset rebuilds the list from the control, discarding all reordering and check changes,
        /// since nothing is written back before OK.
        /// </summary>
        private void OnResetClick(object sender, EventArgs e)
        {
            FillList();
        }
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // && short-circuits, so GetSelected is never called on an empty selection.
            bool hasSelection=_panesList.SelectedIndices.Count>0;
            // Move Up is disabled when the top item is selected and Move Down when the bottom one
            // is, so no selection is pushed past either end.
            _moveUp.Enabled=hasSelection && !_panesList.GetSelected(0);
            _moveDown.Enabled=hasSelection && !_panesList.GetSelected(_panesList.Items.Count-1);
        }
    }

}
