/*
 * Edits menu templates in a form with three parts: a template combo box, a tree of groups below a
 * fixed root node, and a grid of the detail rows under the selected node. Every read and write
 * goes through the shared accesser to the "TemplateDatabase" service, using commands such as
 * GetTreeDepthData, DeleteTreeNode and JudgeNodeIsSystem. The fields depth, ds, sqlWhere and
 * oracleWhere are shared state. GetTreeDepth must run before depth is read, and the where strings
 * must be built before InitTree runs. frmMain_Load creates the accesser, so it must run before any
 * other handler. Callers detach the AfterSelect handler before InitTree, and InitTree attaches it
 * again, so it stays subscribed once.
 */
using System;
using System.Windows.Forms;
using System.Collections;


using System.Data;
using C1.Win.C1FlexGrid;  
using Romens.Common.Win.Controls;  

using Romens.Common.Win;
using Romens.Common;
using ERP.Win.PopedomManage;
using ERP.Win.TemplateDefination;
using System.Collections.Generic;

namespace ERP.Win.TemplateDefination
{
	/// <summary>
	/// frmMain 的摘要说明。
	/// </summary>
	public class frmMain :FormBase
	{
		/// <summary>
		/// Set in frmMain_Load from the current operator's info; every server call and every child
		/// dialog receives it.
		/// </summary>
		public string userGuid;
		/// <summary>
		/// Name of the grid row chosen for deletion; toolDelete_Click sets it only when a grid row
		/// is selected, and DeleteDepthCommon uses it to find the tree child and the detail row to
		/// remove.
		/// </summary>
		private string DeleteTreeNodeName;
		/// <summary>
		/// Holds the detail rows currently shown; each GetTreeDepthData load replaces it as a
		/// whole, and its MenuTemplateDetail table is what the grid binds to and what lookups by
		/// Guid, MenuGuid or Name search.
		/// </summary>
		public DataSet ds = new DataSet();
        /// <summary>
        /// Template list bound to cmbTemplate; when formParas is empty it also holds a "新增..." row
        /// appended at the end.
        /// </summary>
        public DataSet templateDataSet = new DataSet();
        /// <summary>
        /// Template name that toolDelete_Click refuses to delete when the root node is selected.
        /// </summary>
        public string defaultTemplateName = "默认模板";
        public List<string> templateNameCollection = new List<string>();

        /// <summary>
        /// Stays null until frmMain_Load creates it from FacadeURL and LinkType, so no server call
        /// can run before the form has loaded.
        /// </summary>
        Romens.RCP.NET.NetAccesser accesser = null;
        Hashtable LianxuHash = new Hashtable();
	
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolNew;
		private System.Windows.Forms.ToolStripButton toolDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton toolAuthenticate;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton toolRefresh;
		private System.Windows.Forms.ToolStripButton toolExit;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.TreeView treeFunction;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ComboBox cmbTemplate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripButton toolRecovery;
		private System.Windows.Forms.ToolStripButton toolSave;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private BrowerGrid gridFunction;
		private System.Windows.Forms.ToolStripButton btnSelect;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolIP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tbFunc;
        private System.ComponentModel.IContainer components;
		/// <summary>
		/// Two forms of the same filter fragment, one using IsNull and one using nvl, each appended
		/// to a query; InitTree and depth-3 selection send both to the server.
		/// </summary>
		public string sqlWhere=string.Empty;
		public string oracleWhere=string.Empty;
		/// <summary>
		/// Number of ancestors of the node last passed to GetTreeDepth: 0 for the root, 1 for its
		/// children, and so on. toolDelete_Click also raises it by one when a grid row is selected.
		/// </summary>
		public int depth = 0;
        /// <summary>
        /// Guid of the detail row opened for editing by a grid double-click.
        /// </summary>
        public string updateMenuTemlateGuid = string.Empty;
		private TreeNode SourceNode = null;
		/// <summary>
		/// Wires the toolbar and grid handlers here; the tree's AfterSelect is attached by InitTree
		/// and the combo's SelectedValueChanged by frmMain_Load.
		/// </summary>
		public frmMain()
		{
			InitializeComponent();

			this.Load += new EventHandler(frmMain_Load);
				
			this.toolDelete.Click+=new EventHandler(toolDelete_Click);
			
			this.toolRefresh.Click+=new EventHandler(toolRefresh_Click);
			this.toolExit.Click+=new EventHandler(toolExit_Click);
            this.toolAuthenticate.Click += new EventHandler(toolAuthenticate_Click);
            this.tbFunc.Click += new EventHandler(tbFunc_Click);

			this.toolNew.Click+=new EventHandler(toolNew_Click);

			this.gridFunction.DataGrid.DoubleClick+=new EventHandler(gridFunction_DoubleClick);

            this.toolRecovery.Click += new EventHandler(toolRecovery_Click);

			this.btnSelect.Click+=new EventHandler(btnSelect_Click);
            this.toolIP.Click += new EventHandler(toolIP_Click);

			
		}
        /// <summary>
        /// Opens the function-permission dialog for the current grid row, passing its CODE and
        /// NAME; if the row's RIGHTMODELGUID is blank, it shows a message and does nothing more.
        /// </summary>
        private void tbFunc_Click(object sender, EventArgs e)
        {

            string RightModelGuid = gridFunction.GetCellText("RIGHTMODELGUID");
            if (RightModelGuid.Trim().Length == 0)
            {
                this.ShowMessage("当前节点没有绑定权限!");
                return;
            }
            UserFuncPopedom frmUserFuncPopedom = new UserFuncPopedom();
            frmUserFuncPopedom.FacadeURL = FacadeURL;
            frmUserFuncPopedom.LinkType = LinkType;
            frmUserFuncPopedom.RightModelGuid = RightModelGuid;
            frmUserFuncPopedom.FuncCode = gridFunction.GetCellText("CODE");
            frmUserFuncPopedom.FunName = gridFunction.GetCellText("NAME");
            frmUserFuncPopedom.ShowDialog(); 
            frmUserFuncPopedom.Dispose();
        }
       
        /// <summary>
        /// Opens the IP dialog for the template selected in the combo box; the dialog is disposed
        /// once it closes.
        /// </summary>
        private void toolIP_Click(object sender, EventArgs e)
        {  
			frmIP frmip=new frmIP();
			frmip.FacadeURL=this.FacadeURL;
			frmip.LinkType=this.LinkType;
			frmip.MenuTemplateGuid=cmbTemplate.SelectedValue.ToString();
			frmip.ShowDialog();
			frmip.Dispose();
        }

		/// <summary>
		/// Opens the selection dialog with this form's connection settings and disposes it after it
		/// closes.
		/// </summary>
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			frmSelectMain frmselectmain=new frmSelectMain();
			frmselectmain.LinkType=this.LinkType;
			frmselectmain.FacadeURL=this.FacadeURL;
			frmselectmain.ShowDialog();
			frmselectmain.Dispose();
		}
		
		/// <summary>
		///  去掉第一行默认选中状态
		/// </summary>
		private void CancelSelectFirstRow()
		{
            // Clears every grid row's selection after a bind, so GetDeleteMenuGuid finds nothing
            // until the user picks a row.
            foreach (Row row in gridFunction.DataGrid.Rows)
            {
                if (row.Selected)
                {
                    row.Selected = false;
                }
            }
		}

		/// <summary>
		///  GetDeleteMenuGuid
		/// </summary>
		private string GetDeleteMenuGuid()
		{
			// Returns the MenuGuid of the first selected grid row, or an empty string when no row
			// is selected; the delete cases use an empty result to mean "delete the tree node
			// itself".
			string MenuGuid = string.Empty;
            foreach (Row row in gridFunction.DataGrid.Rows)
            {
                if (row.Selected)
                {
                    MenuGuid = row["MenuGuid"].ToString();
                    break;
                }
            }
			return MenuGuid;
		}

		/// <summary>
		/// Right
		/// 权限控制
		/// </summary>
		private bool RightCheck(string rightText)
		{
			// An empty rightModelGuid means no permission model is bound, so every action is
			// allowed.
			try
			{
                if (rightModelGuid.Length == 0)
                {
                    return true;
                }
				object obj=this.GetRightValue(rightModelGuid,rightText);
			
				// A missing or DBNull right value counts as allowed; only a value whose text is
				// "FALSE", in any letter case, denies the action.
				if(obj==null||obj==System.DBNull.Value)
					obj=true;
				if(obj.ToString().ToUpper()=="FALSE")
				{
					MessageBox.Show("对不起，你无此权限!");
				}
				// The same test returns the result after the message has been shown; any exception
				// shows its message and denies the action.
				if(obj.ToString().ToUpper()=="FALSE")
					return false;
				else 
					return true;
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.Message);
				return false;
			}
		}

		/// <summary>
		/// 恢复规则
		/// </summary>
		private void toolRecovery_Click(object sender, System.EventArgs e)
		{
			// After the right check and a confirmation, asks the server to restore the selected
			// template through MenuTemplateRevovery.
			if(!this.RightCheck("恢复"))
				return;
			if(DialogResult.Yes==MessageBox.Show("确认要恢复模板‘\u3000"+cmbTemplate.Text+"\u3000’为标准模板吗?","系统提示",
					MessageBoxButtons.YesNo,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button1))
			{
				Hashtable hash=new Hashtable();
				hash.Add("MenuTemplateGuid",cmbTemplate.SelectedValue.ToString());
				object obj=accesser.DoPostBack("TemplateDatabase",userGuid,"MenuTemplateRevovery",hash); 
				// The reply is parsed as a bool; on true the tree is reloaded through the refresh
				// handler, whose arguments are both null.
				if(!bool.Parse(obj.ToString()))
					MessageBox.Show("更新发生异常，请稍候再试！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				else
					this.toolRefresh_Click(null,null);
			}
				
		}

		/// <summary>
		/// 更改树节点名称
		/// </summary>
		public void ChangeTreeNodeName(string MenuGuid,string NewNodeName)
		{
			// Searches only the direct children of the selected tree node and renames the first
			// child whose Name equals MenuGuid; if none matches, nothing changes.
			foreach(TreeNode childnode in this.treeFunction.SelectedNode.Nodes)
			{
				if(MenuGuid==childnode.Name)
				{
					childnode.Text=NewNodeName;
					return;
				}
			}
		}

		/// <summary>
		/// gridFunction_DoubleClick
		/// </summary>
		private void gridFunction_DoubleClick(object sender, System.EventArgs e)
		{
			// Edits the double-clicked grid row: the depth of the selected tree node picks the
			// dialog, and the row is looked up in ds by its Guid column.
			if(!this.RightCheck("修改"))
				return ;
			GetTreeDepth(this.treeFunction.SelectedNode);
			// Depths 0 to 2 share the first dialog in edit mode; any deeper node opens the
			// fourth-level dialog.
			if(depth==0||depth==1||depth==2)
			{
				using(frmTreeNodeFirstSecondThridAdd frmFrmTreeNodeFirstSecondAdd=new frmTreeNodeFirstSecondThridAdd())
				{
					frmFrmTreeNodeFirstSecondAdd.FacadeURL=this.FacadeURL;
					frmFrmTreeNodeFirstSecondAdd.userGuid=this.userGuid;
					frmFrmTreeNodeFirstSecondAdd.LinkType=this.LinkType;
					frmFrmTreeNodeFirstSecondAdd.RightModelGuid=this.rightModelGuid;
					frmFrmTreeNodeFirstSecondAdd.MenuTemplateGuid=cmbTemplate.SelectedValue.ToString();
					frmFrmTreeNodeFirstSecondAdd.Depth=this.depth;
					frmFrmTreeNodeFirstSecondAdd.FormParas = formParas;
					frmFrmTreeNodeFirstSecondAdd.isAddNode=false;
					// If no current row in MenuTemplateDetail matches this Guid, the method
					// returns before the dialog is shown.
					this.updateMenuTemlateGuid=gridFunction.GetCellText("Guid");
					DataRow[] rows = this.ds.Tables["MenuTemplateDetail"].Select("Guid='" + updateMenuTemlateGuid
						+ "'",string.Empty,DataViewRowState.CurrentRows);
					if(rows.Length==0)
						return;
					frmFrmTreeNodeFirstSecondAdd.MenuRow=rows[0];
					frmFrmTreeNodeFirstSecondAdd.parentName=treeFunction.SelectedNode.Text;
					frmFrmTreeNodeFirstSecondAdd.updateMenuTemlateGuid=this.updateMenuTemlateGuid;
					frmFrmTreeNodeFirstSecondAdd.ShowDialog();
					// Only an OK result renames the matching child under the selected node, using
					// the dialog's new guid and name.
					if(frmFrmTreeNodeFirstSecondAdd.DialogResult==DialogResult.OK)
					{
						this.ChangeTreeNodeName(frmFrmTreeNodeFirstSecondAdd.newNodeGuid,frmFrmTreeNodeFirstSecondAdd.NewNodeName);
						// Accepting the changes means toolRefresh_Click's GetChanges test does not
						// count this edit as unsaved.
						this.ds.AcceptChanges();
					}
				}
			}
			else
			{
				// The fourth-level edit has no node rename; ds changes are accepted whatever
				// result the dialog returns.
				using(frmTreeNodeFourthAdd frmFrmTreeNodeFourthAdd=new frmTreeNodeFourthAdd())
				{
					frmFrmTreeNodeFourthAdd.FacadeURL=this.FacadeURL;
					frmFrmTreeNodeFourthAdd.userGuid=this.userGuid;
					frmFrmTreeNodeFourthAdd.LinkType=this.LinkType;
					frmFrmTreeNodeFourthAdd.RightModelGuid=this.rightModelGuid;
					frmFrmTreeNodeFourthAdd.FormParas = formParas;
					frmFrmTreeNodeFourthAdd.MenuTemplateGuid=cmbTemplate.SelectedValue.ToString();
					frmFrmTreeNodeFourthAdd.FormParas = formParas;
					frmFrmTreeNodeFourthAdd.IsAddNode=false;
					frmFrmTreeNodeFourthAdd.updateMenuTemplateGuid=gridFunction.GetCellText("Guid");
					updateMenuTemlateGuid=gridFunction.GetCellText("Guid");
					DataRow[]rows=this.ds.Tables["MenuTemplateDetail"].Select("Guid='"+updateMenuTemlateGuid+"'",string.Empty,DataViewRowState.CurrentRows);
					if(rows.Length==0)
						return;
					frmFrmTreeNodeFourthAdd.MenuRow=rows[0];
					frmFrmTreeNodeFourthAdd.parentName=this.treeFunction.SelectedNode.Text;
					frmFrmTreeNodeFourthAdd.ShowDialog();
					// Accepts ds changes for the same reason as the upper-level branch.
					this.ds.AcceptChanges();
				}
			}
		}

		/// <summary>
		/// 最顶级分组
		/// </summary>
		public void AddTopClassSubSystemFunction()
		{
			// Adds a group under the selected node, normally the root. The dialog is in add mode
			// and gets no parent guid here.
			try
			{
				using(frmTreeNodeFirstSecondThridAdd frmFrmTreeNodeFirstSecondAdd=new frmTreeNodeFirstSecondThridAdd())
				{
					frmFrmTreeNodeFirstSecondAdd.FacadeURL=this.FacadeURL;
					frmFrmTreeNodeFirstSecondAdd.userGuid=this.userGuid;
					frmFrmTreeNodeFirstSecondAdd.LinkType=this.LinkType;
					frmFrmTreeNodeFirstSecondAdd.RightModelGuid=this.rightModelGuid;
					frmFrmTreeNodeFirstSecondAdd.FormParas = formParas;
					frmFrmTreeNodeFirstSecondAdd.menuTemplateGuid = cmbTemplate.SelectedValue.ToString();
					frmFrmTreeNodeFirstSecondAdd.Depth=this.depth;
					frmFrmTreeNodeFirstSecondAdd.isAddNode=true;
					frmFrmTreeNodeFirstSecondAdd.parentName=this.treeFunction.SelectedNode.Text;
					frmFrmTreeNodeFirstSecondAdd.ShowDialog();
					// A node is added only when the dialog reports both a non-empty guid and a
					// non-empty name, so a cancelled dialog leaves the tree unchanged.
					if(frmFrmTreeNodeFirstSecondAdd.newNodeGuid!=null
						&&frmFrmTreeNodeFirstSecondAdd.newNodeGuid!=""
						&&frmFrmTreeNodeFirstSecondAdd.newNodeName!=null
						&&frmFrmTreeNodeFirstSecondAdd.newNodeName!="")
					{
						TreeNode newNode=treeFunction.SelectedNode.Nodes.Add(frmFrmTreeNodeFirstSecondAdd.newNodeGuid,frmFrmTreeNodeFirstSecondAdd.newNodeName);
						treeFunction.SelectedNode.Expand();
						treeFunction.SelectedNode=newNode;
					}
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// toolNew_Click
		/// </summary>
		private void toolNew_Click(object sender, System.EventArgs e)
		{
			// Adds a child under the selected tree node, choosing the dialog by that node's depth;
			// with no node selected, depth is taken as 0.
			if(!this.RightCheck("新增"))
				return;
			if(treeFunction.SelectedNode!=null)//根节点被删掉
			{
				this.GetTreeDepth(this.treeFunction.SelectedNode);
			}
			else
				depth=0;
			// Example: a node two levels below the root has depth 2 and opens the first dialog,
			// with parentGuid set to that node's Name.
			switch(depth)
			{
				case 0:
					// Selecting the new node raises AfterSelect, which loads that node's children
					// into the grid.
					AddTopClassSubSystemFunction();
					break;

				case 1:
					{
						frmTreeNodeFirstSecondThridAdd frmFrmTreeNodeFirstSecondAdd=new frmTreeNodeFirstSecondThridAdd();
						frmFrmTreeNodeFirstSecondAdd.RightModelGuid=this.rightModelGuid;
						frmFrmTreeNodeFirstSecondAdd.FacadeURL=this.FacadeURL;
						frmFrmTreeNodeFirstSecondAdd.userGuid=this.userGuid;
						frmFrmTreeNodeFirstSecondAdd.LinkType=this.LinkType;
						// The parent guid is the selected node's Name, which InitTree and
						// AddNodeToSelectNode set from MenuGuid.
						frmFrmTreeNodeFirstSecondAdd.parentGuid=this.treeFunction.SelectedNode.Name;
						frmFrmTreeNodeFirstSecondAdd.menuTemplateGuid=cmbTemplate.SelectedValue.ToString();
						frmFrmTreeNodeFirstSecondAdd.Depth=this.depth;
						frmFrmTreeNodeFirstSecondAdd.isAddNode=true;
						frmFrmTreeNodeFirstSecondAdd.FormParas = formParas;
						frmFrmTreeNodeFirstSecondAdd.parentName=this.treeFunction.SelectedNode.Text;
						frmFrmTreeNodeFirstSecondAdd.ShowDialog();
						if(frmFrmTreeNodeFirstSecondAdd.newNodeGuid!=null
							&&frmFrmTreeNodeFirstSecondAdd.newNodeGuid!=""
							&&frmFrmTreeNodeFirstSecondAdd.newNodeName!=null
							&&frmFrmTreeNodeFirstSecondAdd.newNodeName!="")
						{
							TreeNode newNode=treeFunction.SelectedNode.Nodes.Add(frmFrmTreeNodeFirstSecondAdd.newNodeGuid,frmFrmTreeNodeFirstSecondAdd.newNodeName);
							treeFunction.SelectedNode.Expand();
							treeFunction.SelectedNode=newNode;
						}
						frmFrmTreeNodeFirstSecondAdd.Dispose();
					}
					break;
				case 2:
					{
						frmTreeNodeFirstSecondThridAdd frmFrmTreeNodeFirstSecondAdd=new frmTreeNodeFirstSecondThridAdd();
						frmFrmTreeNodeFirstSecondAdd.FacadeURL=this.FacadeURL;
						frmFrmTreeNodeFirstSecondAdd.userGuid=this.userGuid;
						frmFrmTreeNodeFirstSecondAdd.LinkType=this.LinkType;
						frmFrmTreeNodeFirstSecondAdd.RightModelGuid=this.rightModelGuid;
						frmFrmTreeNodeFirstSecondAdd.parentGuid=this.treeFunction.SelectedNode.Name;
						frmFrmTreeNodeFirstSecondAdd.menuTemplateGuid=cmbTemplate.SelectedValue.ToString();
						frmFrmTreeNodeFirstSecondAdd.Depth=this.depth;
						frmFrmTreeNodeFirstSecondAdd.isAddNode=true;
						frmFrmTreeNodeFirstSecondAdd.FormParas = formParas;
						frmFrmTreeNodeFirstSecondAdd.parentName=this.treeFunction.SelectedNode.Text;
						frmFrmTreeNodeFirstSecondAdd.ShowDialog();
						if(frmFrmTreeNodeFirstSecondAdd.newNodeGuid!=null
							&&frmFrmTreeNodeFirstSecondAdd.newNodeGuid!=""
							&&frmFrmTreeNodeFirstSecondAdd.newNodeName!=null
							&&frmFrmTreeNodeFirstSecondAdd.newNodeName!="")
						{
							TreeNode newNode=treeFunction.SelectedNode.Nodes.Add(frmFrmTreeNodeFirstSecondAdd.newNodeGuid,frmFrmTreeNodeFirstSecondAdd.newNodeName);
							treeFunction.SelectedNode.Expand();
							treeFunction.SelectedNode=newNode;
						}
						frmFrmTreeNodeFirstSecondAdd.Dispose();
					}
					break;
				case 3:
					{
						frmTreeNodeFourthAdd frmFrmTreeNodeFourthAdd=new frmTreeNodeFourthAdd();
						frmFrmTreeNodeFourthAdd.RightModelGuid=this.rightModelGuid;
						frmFrmTreeNodeFourthAdd.FacadeURL=this.FacadeURL;
						frmFrmTreeNodeFourthAdd.userGuid=this.userGuid;
						frmFrmTreeNodeFourthAdd.LinkType=this.LinkType;
						frmFrmTreeNodeFourthAdd.IsAddNode=true;
						frmFrmTreeNodeFourthAdd.FormParas = formParas;
						frmFrmTreeNodeFourthAdd.ParentGuid=this.treeFunction.SelectedNode.Name;
						frmFrmTreeNodeFourthAdd.parentName=this.treeFunction.SelectedNode.Text;
						frmFrmTreeNodeFourthAdd.MenuTemplateGuid=cmbTemplate.SelectedValue.ToString();
						frmFrmTreeNodeFourthAdd.ShowDialog();
						frmFrmTreeNodeFourthAdd.Dispose();
						// The fourth level adds no tree node; calling AfterSelect by hand reloads
						// the grid for the same node so the new row shows.
						this.treeFunction_AfterSelect(treeFunction,new TreeViewEventArgs(this.treeFunction.SelectedNode));
					}
					break;
				default:
					
					// Depth above 3 has no add dialog, so the user only gets a message.
					MessageBox.Show("系统分组列表中没有任何界面功能，新增功能无效！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					break;
			}
		}
		
		/// <summary>
		/// toolAuthenticate_Click
		/// 授权
		/// </summary>
		private void toolAuthenticate_Click(object sender, System.EventArgs e)
		{
			// After the "授权查看" right check, opens the operator authorization dialog for the
			// selected template; the using block disposes it.
			if(!this.RightCheck("授权查看"))
				return;
            using (frmOperatorsAuthenticate frm = new frmOperatorsAuthenticate())
            {
                frm.RightModelGuid = this.rightModelGuid;
                frm.templateGuid = cmbTemplate.SelectedValue.ToString();
                frm.FacadeURL = this.FacadeURL;
                frm.userGuid = this.userGuid;
                frm.LinkType = this.LinkType;
                frm.ShowDialog();
            }
             
		}

		/// <summary>
		/// toolExit_Click
		/// </summary>
		private void toolExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 刷新
		/// </summary>
		private void toolRefresh_Click(object sender, System.EventArgs e)
		{
			// Offers to save pending ds changes, rebuilds the where strings for the selected
			// template, reloads the tree, and then selects the node that was selected before.
			TreeNode SelectedNode=treeFunction.SelectedNode;
			// GetChanges returns null when ds has no changes, so no prompt appears after edits
			// were accepted; the whole ds is posted with the "Save" command.
			DataSet changedDataSet=ds.GetChanges();
			if(changedDataSet!=null)
			{
				if(MessageBox.Show("数据已经修改，但没有保存，现在保存修改吗？","系统提示",MessageBoxButtons.YesNo)==DialogResult.Yes)
				{
					Hashtable hash = new Hashtable();
					hash["ds"] = ds;
					accesser.DoPostBack("TemplateDatabase", userGuid, "Save", hash);
				}
			}
			// When formParas is set, its first comma-separated item limits the top level to that
			// MenuGuid. Example: "0016,x" adds A.MenuGuid='0016'. The restore button is hidden in
			// that mode.
			if(formParas!=null && formParas!="")
			{
				sqlWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and IsNull(a.MenuLevel,0)=1";
				oracleWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and nvl(a.MenuLevel,0)=1";
				string[] formParasArr = formParas.Split (',');
				sqlWhere = sqlWhere + " and A.MenuGuid='" + formParasArr[0] + "'";
				oracleWhere = oracleWhere + " and A.MenuGuid='" + formParasArr[0] + "'";
				this.toolRecovery.Visible = false;
			}
			else
			{
				sqlWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and IsNull(a.MenuLevel,0)=1 ";
				oracleWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and nvl(a.MenuLevel,0)=1 ";
			}
			// Detached here because InitTree attaches the handler again; this pair keeps a single
			// subscription.
			this.treeFunction.AfterSelect-=new TreeViewEventHandler(treeFunction_AfterSelect);

			InitTree();
			// This assignment happens after InitTree has attached AfterSelect, so it can raise the
			// handler.
			treeFunction.SelectedNode=SelectedNode;
			this.treeFunction.SelectedNode.Expand();
		}

		/// <summary>
		/// Deletes a node or a grid row. It asks JudgeNodeIsSystem whether the item is a system
		/// entry, deletes it on the server only when it is not and the user confirms, and then
		/// updates the tree and ds to match.
		/// </summary>
		private void DeleteDepthCommon(string MenuGuid,string Name,bool IsNode)
		{
			string TableName=string.Empty;

			// Depth 1, 2 and 3 map to MenuTopClass, MenuSubSystem and MenuSubFunction; any other
			// depth leaves the table name empty.
			if(IsNode)
			{
				if(depth==1)
				 TableName = "MenuTopClass";
				if(depth==2)
                    TableName = "MenuSubSystem";
				if(depth==3)
					TableName = "MenuSubFunction";
			}
			else
			{
				if(depth==1)
					TableName = "MenuTopClass";
				if(depth==2)
					TableName = "MenuSubSystem";
				if(depth==3)
					TableName = "MenuSubFunction";
            }
			Hashtable hashParams=new Hashtable();
			hashParams["MenuTemplateGuid"]=cmbTemplate.SelectedValue.ToString();
			hashParams["MenuGuid"]=MenuGuid;
			hashParams["TableName"]=TableName;
			object obj=accesser.DoPostBack("TemplateDatabase",userGuid,"JudgeNodeIsSystem",hashParams); 
			if(!bool.Parse(obj.ToString()))
			{
				if(DialogResult.Yes==MessageBox.Show("确认要删除 ' "+Name+" '吗?","系统提示",
					MessageBoxButtons.YesNo,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button2))
				{
					// A grid row under a depth-3 node is sent with Depth 4; every other item is
					// sent with the current depth. A false reply shows a message and stops before
					// the tree is changed.
					if(depth==3&&!IsNode)
					{
						hashParams.Clear();
						hashParams["Depth"]=4;
						hashParams["TemplateGuid"]=cmbTemplate.SelectedValue.ToString();
						hashParams["Guid"]=MenuGuid;
						hashParams["IsSystem"]=false;
						hashParams["formParms"]=formParas;
						obj=accesser.DoPostBack("TemplateDatabase",userGuid,"DeleteTreeNode",hashParams); 
						if(!bool.Parse(obj.ToString()))
						{
							MessageBox.Show("删除节点"+Name+"发生异常，请稍候再试！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							return;
						}
					}
					else
					{
						hashParams.Clear();
						hashParams["Depth"]=depth;
						hashParams["TemplateGuid"]=cmbTemplate.SelectedValue.ToString();
						hashParams["Guid"]=MenuGuid;
						hashParams["IsSystem"]=false;
						hashParams["formParms"]=formParas;
						obj=accesser.DoPostBack("TemplateDatabase",userGuid,"DeleteTreeNode",hashParams); 
						if(!bool.Parse(obj.ToString()))
						{
							MessageBox.Show("删除节点"+Name+"发生异常，请稍候再试！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							return;
						}
					}
					// When a tree node itself was deleted, it is removed from its parent and the
					// parent is expanded.
					if(IsNode)
					{
						TreeNode parentnode=treeFunction.SelectedNode.Parent;
						parentnode.Nodes.Remove(this.treeFunction.SelectedNode);
						parentnode.Expand();
					}
					else
					{
						if(depth==3)
						{
							// For a depth-3 grid row, the detail row with that MenuGuid is deleted
							// and accepted in ds, and any child whose text equals
							// DeleteTreeNodeName is removed. If several match, the last one found
							// is removed.
							treeFunction.SelectedNode.Expand();
							//原来删除的那条模板记录的MenuGuid=Guid
							DataRow[] rows=ds.Tables["MenuTemplateDetail"].Select("MenuGuid='"+MenuGuid+"'",string.Empty,DataViewRowState.CurrentRows);
							if(rows.Length<0)
								return;
							rows[0].Delete();
							ds.AcceptChanges();
							if(!string.IsNullOrEmpty(DeleteTreeNodeName))
							{
								int index=-1;
								foreach(TreeNode tn	in treeFunction.SelectedNode.Nodes)
								{
									if(tn.Text.Equals(DeleteTreeNodeName))
									{
										index=treeFunction.SelectedNode.Nodes.IndexOf(tn);
									}
								}
								if(index>=0)
									treeFunction.SelectedNode.Nodes.RemoveAt(index);
							}
						}
						else //删除第二层
						{
							// For a grid row at depth 1 or 2, the tree child named
							// DeleteTreeNodeName is removed, and so is the first ds row whose Name
							// matches. Single quotes are doubled because DataTable.Select filters
							// use quoted literals.
							TreeNode parentnode=treeFunction.SelectedNode.Parent;
							if(!string.IsNullOrEmpty(DeleteTreeNodeName))
							{
								int index=0;
								foreach(TreeNode tn	in treeFunction.SelectedNode.Nodes)
								{
									if(tn.Text.Equals(DeleteTreeNodeName))
									{
										index=treeFunction.SelectedNode.Nodes.IndexOf(tn);
									}
								}
								// The index starts at 0, so if no child has that text, the first
								// child is the one removed.
								treeFunction.SelectedNode.Nodes.RemoveAt(index);
								//原来删除的那条模板记录的MenuGuid=Guid
								DataRow[] rows=ds.Tables["MenuTemplateDetail"].Select("Name='"+DeleteTreeNodeName.Replace("'","''")+"'",string.Empty,DataViewRowState.CurrentRows);
								if(rows.Length<0)
									return;
								rows[0].Delete();
								ds.AcceptChanges();
							}
							else
							{
								// Without a stored name, the selected node is removed from its
								// parent; a top-level node is instead found among the tree's roots
								// by MenuGuid.
								if(parentnode!=null)
								{
									parentnode.Nodes.Remove(this.treeFunction.SelectedNode);
									parentnode.Expand();
								}
								else{
									TreeNode newNode=new TreeNode();
									foreach(TreeNode node in this.treeFunction.Nodes)
									{
										if(node.Name.Equals(MenuGuid))
											newNode=node;
									}
									this.treeFunction.Nodes.Remove(newNode);

								}
							}
						}
					}
				}
				else
					return;
			}
			else
				MessageBox.Show("您删除的 '"+Name+" '是系统节点，系统节点不允许删除，只允许隐藏操作！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button2);
		}
		/// <summary>
		/// toolDelete_Click
		/// </summary>
		private void toolDelete_Click(object sender, System.EventArgs e)
		{
			// Works out what to delete from the selected tree node and any selected grid row, then
			// either deletes the whole template or hands the item to DeleteDepthCommon.
			if(!this.RightCheck("删除"))
				return;
			GetTreeDepth(this.treeFunction.SelectedNode);
			// A selected grid row is one level below the tree node. Example: the root (depth 0)
			// plus a selected row gives depth 1, and that row's name is stored for
			// DeleteDepthCommon. A depth-3 node keeps depth 3.
			if(depth!=3&&gridFunction.SelectedRows().Count>0)
			{ 
				depth++;
				DeleteTreeNodeName=gridFunction.GetCellText("Name");
			}
			switch(depth)
			{
				case 0 :
					string GuidTopClass=GetDeleteMenuGuid();
					if((GuidTopClass==string.Empty)||(GuidTopClass==""))
					{
						// Depth 0 with no selected row means the root is selected, so the whole
						// template is the target, except the default template, which is refused.
						if((cmbTemplate.Text.Trim()==defaultTemplateName)&&(treeFunction.SelectedNode.Parent==null))
						{
							MessageBox.Show("默认模版不允许删除，请删除非默认模版","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							break;
						}
						// The server gets Depth 0 and an empty Guid, which stands for the whole
						// template; a false reply stops here.
						if(treeFunction.SelectedNode.Parent==null)
						{
							if(DialogResult.Yes==MessageBox.Show("确认要删除模板 '"+cmbTemplate.Text+" '吗?","系统提示",
								MessageBoxButtons.YesNo,MessageBoxIcon.Asterisk,MessageBoxDefaultButton.Button2))
							{
								Hashtable hash=new Hashtable();
								hash["Depth"]=depth;
								hash["TemplateGuid"]=cmbTemplate.SelectedValue.ToString();
								hash["Guid"]=string.Empty;
								hash["IsSystem"]=false;
								hash["formParms"]=formParas;
								object obj=accesser.DoPostBack("TemplateDatabase",userGuid,"DeleteTreeNode",hash);
								if(!bool.Parse(obj.ToString()))
								{
									MessageBox.Show("系统正忙，请稍候再试！","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
									break;
								}
								// Moves the combo to the next template, or to index 0 when the
								// deleted one is second to last or later. The last item is the
								// "新增..." row, hence Count - 2. Example: with 4 items, index 1
								// moves to 2, and index 2 moves to 0.
								int iSelectedIndex = cmbTemplate.SelectedIndex;
								if (iSelectedIndex < cmbTemplate.Items.Count - 2)
                                {
									cmbTemplate.SelectedIndex = iSelectedIndex + 1;
                                }else cmbTemplate.SelectedIndex = 0;
								// Changing SelectedIndex above raises SelectedValueChanged, which
								// reloads the tree; after that the deleted template's row is
								// removed from the bound table.
								templateDataSet.Tables[0].Rows.RemoveAt(iSelectedIndex);
								templateDataSet.AcceptChanges();
							}
							else
								break;
						}
						else{}
					}
					else
					{						
						DeleteDepthCommon(GuidTopClass,gridFunction.GetCellText("Name"),false);
					}						
					break;

				// Depths 1 to 3 share one rule: with no selected grid row the tree node itself is
				// deleted; otherwise the selected row is deleted.
				case 1:
					string GuidSubClass=GetDeleteMenuGuid();
					if((GuidSubClass==string.Empty)||(GuidSubClass==""))
					{
						DeleteDepthCommon(treeFunction.SelectedNode.Name,treeFunction.SelectedNode.Text,true);
					}
					else
					{
						DeleteDepthCommon(GuidSubClass,gridFunction.GetCellText("Name"),false);
					}	
					break;
				case 2:
					string GuidSubSystem=GetDeleteMenuGuid();
					if((GuidSubSystem==string.Empty)||(GuidSubSystem==""))
					{
						DeleteDepthCommon(treeFunction.SelectedNode.Name,treeFunction.SelectedNode.Text,true);
					}
					else
					{
						DeleteDepthCommon(GuidSubSystem,gridFunction.GetCellText("Name"),false);
					}						
					break;
				case 3:
					string GuidFunction=GetDeleteMenuGuid();
					if((GuidFunction==string.Empty)||(GuidFunction==""))
					{
						DeleteDepthCommon(treeFunction.SelectedNode.Name,treeFunction.SelectedNode.Text,true);
					}
					else
					{
						DeleteDepthCommon(GuidFunction,gridFunction.GetCellText("Name"),false);
					}						
					break;

			}
		}

		/// <summary>
		/// Counts the node's ancestors into the depth field. Example: a node whose parent is a
		/// direct child of the root gives 2. A null node throws.
		/// </summary>
		public void GetTreeDepth(TreeNode node)
		{
			try
			{
				depth = 0;
				while(node.Parent!=null)
				{
					node = node.Parent;
					depth++;
				}
			}
			catch(Exception err)
			{
				throw err;
			}
		}

		/// <summary>
		/// Adds one child per MenuTemplateDetail row, with Name as its text and MenuGuid as its
		/// key, and then expands the node.
		/// </summary>
		public void AddNodeToSelectNode(TreeNode node,DataSet childData)
        {
			// An empty table returns early, so the node is not expanded.
			if(childData.Tables["MenuTemplateDetail"].Rows.Count<=0)
				return;
			foreach(DataRow row in childData.Tables["MenuTemplateDetail"].Rows)
			{
				TreeNode ChildNode = new TreeNode (row["Name"].ToString());
				ChildNode.Name = row["MenuGuid"].ToString();
				node.Nodes.Add(ChildNode);
			}
			node.Expand();
        }

		/// <summary>
		/// 树型菜单选择制定节点后
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void treeFunction_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Loads the data for the newly selected node. Depth 0 rebuilds the whole tree; depths
			// 1 and 2 fill the grid and replace the node's children; depth 3 fills only the grid;
			// deeper nodes just clear the grid.
			gridFunction.ClearAll();
			GetTreeDepth(e.Node);
			Hashtable hash = new Hashtable();
			// Every request sends the depth; the server uses the other keys according to it.
			hash["depth"] = depth;//层级

            #region depth==0
			switch(depth)
			{
				// Selecting the root rebuilds the where strings exactly as refresh does, then
				// reloads the whole tree with InitTree.
				case 0:
					if(formParas!=null && formParas!="")
					{
						sqlWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and IsNull(a.MenuLevel,0)=1";
						oracleWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and nvl(a.MenuLevel,0)=1";
						string[] formParasArr = formParas.Split (',');
						sqlWhere = sqlWhere + " and A.MenuGuid='" + formParasArr[0] + "'";
						oracleWhere = oracleWhere + " and A.MenuGuid='" + formParasArr[0] + "'";
						this.toolRecovery.Visible = false;
					}
					else
					{
						sqlWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and IsNull(a.MenuLevel,0)=1";
						oracleWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and nvl(a.MenuLevel,0)=1";
					}
					this.treeFunction.AfterSelect-=new TreeViewEventHandler(treeFunction_AfterSelect);
					InitTree();
					CancelSelectFirstRow();
					break;
				#endregion 
				//depth=1
				#region depth==1
				case 1:
					// When formParas is set, its first item "0016" adds an extra filter on b.guid;
					// any other value sends an empty filter.
					if(formParas!=null && formParas!="")
					{
							string Other = "";
							string[] formParasArr = formParas.Split (',');
							if(formParasArr[0] == "0016")
							{
								Other = " (b.guid='000077' or b.guid='000078') ";
							}
							
							hash["cmbTemplateSelectedValue"]=cmbTemplate.SelectedValue;
							hash["NodeName"]=e.Node.Name;
							hash["OtherWhere"]= Other;
							// The reply is a Hashtable whose "ds" entry replaces the shared ds.
							ds = (this.accesser.DoPostBack("TemplateDatabase", userGuid, "GetTreeDepthData", hash) as Hashtable)["ds"] as DataSet;
							gridFunction.BoundToDataSet(ds,ds.Tables["MenuTemplateDetail"].TableName);
							this.gridFunction.DataGrid.Cols["Guid"].Visible=false;
							this.gridFunction.DataGrid.Cols["MenuGuid"].Visible=false;
							CancelSelectFirstRow();
							// The node's old children are removed first, so repeated selection
							// does not add duplicate children.
							e.Node.Nodes.Clear();
							// The handler is detached while the children are rebuilt and attached
							// again right after, so it stays subscribed once.
							treeFunction.AfterSelect-=new TreeViewEventHandler(treeFunction_AfterSelect);

							AddNodeToSelectNode(e.Node, ds);
							treeFunction.AfterSelect+=new TreeViewEventHandler(treeFunction_AfterSelect);
					}
					else
					{
                        
						hash["cmbTemplateSelectedValue"]=cmbTemplate.SelectedValue;
						hash["NodeName"]=e.Node.Name;
						string Other = "";
						hash["OtherWhere"]= Other;
						ds = (this.accesser.DoPostBack("TemplateDatabase", userGuid, "GetTreeDepthData", hash) as Hashtable)["ds"] as DataSet;
						gridFunction.BoundToDataSet(ds,ds.Tables["MenuTemplateDetail"].TableName);
						this.gridFunction.DataGrid.Cols["Guid"].Visible=false;
						this.gridFunction.DataGrid.Cols["MenuGuid"].Visible=false;
						CancelSelectFirstRow();
						e.Node.Nodes.Clear();
						treeFunction.AfterSelect-=new TreeViewEventHandler(treeFunction_AfterSelect);

						AddNodeToSelectNode(e.Node, ds);
						treeFunction.AfterSelect+=new TreeViewEventHandler(treeFunction_AfterSelect);
					}
					break;
				#endregion
				//depth=2
				case 2:
					// Depth 2 sends no OtherWhere, hides ReportGuid as well, and rebuilds the
					// children in the same way.
					hash["cmbTemplateSelectedValue"]=cmbTemplate.SelectedValue;
					hash["NodeName"]=e.Node.Name;
					ds = (this.accesser.DoPostBack("TemplateDatabase",userGuid, "GetTreeDepthData", hash) as Hashtable)["ds"] as DataSet;
					gridFunction.BoundToDataSet(ds,ds.Tables["MenuTemplateDetail"].TableName);
					//隐藏guid跟menuguid列
					this.gridFunction.DataGrid.Cols["Guid"].Visible=false;
					this.gridFunction.DataGrid.Cols["MenuGuid"].Visible=false;
					this.gridFunction.DataGrid.Cols["ReportGuid"].Visible=false;
					CancelSelectFirstRow();
					e.Node.Nodes.Clear();
					treeFunction.AfterSelect-=new TreeViewEventHandler(treeFunction_AfterSelect);
					AddNodeToSelectNode(e.Node, ds);
					treeFunction.AfterSelect+=new TreeViewEventHandler(treeFunction_AfterSelect);
					break;
				case 3:
					// Depth 3 overwrites the shared where strings with a MenuLevel 4 filter on
					// this node's children. Refresh and template changes rebuild them before
					// InitTree uses them. The tree is not changed here.
					this.sqlWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and IsNull(a.MenuLevel,0)=4 and b.ParentGuid='" + e.Node.Name + "'" ;
					this.oracleWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and nvl(a.MenuLevel,0)=4 and b.ParentGuid='" + e.Node.Name + "'" ;
					hash["sqlWhere"]=sqlWhere;
					hash["oracleWhere"]=oracleWhere;
					ds=(this.accesser.DoPostBack("TemplateDatabase", userGuid, "GetTreeDepthData", hash) as Hashtable)["ds"] as DataSet;
					gridFunction.BoundToDataSet(ds,ds.Tables["MenuTemplateDetail"].TableName);
					this.gridFunction.DataGrid.Cols["Guid"].Visible=false;
					this.gridFunction.DataGrid.Cols["MenuGuid"].Visible=false;
					this.gridFunction.DataGrid.Cols["ReportGuid"].Visible=false;
					CancelSelectFirstRow();
					break;
			}
		}

		/// <summary>
		/// 包装调用
		/// </summary>
		/// <param name="hash"></param>
		/// <param name="querytype"></param>
		/// <returns></returns>
		private object FacadeFor(object hash, string querytype)
		{
			// Posts the given command and payload to TemplateDatabase with the current user, and
			// returns the raw reply.
			return this.accesser.DoPostBack("TemplateDatabase",userGuid, querytype, hash);
		}

		/// <summary>
		/// The "新增..." entry opens the add-template dialog; any other entry reloads the tree for
		/// the chosen template.
		/// </summary>
		private void cmbTemplate_SelectedValueChanged(object sender, System.EventArgs e)
		{
			if(cmbTemplate.Text.Trim()=="新增...")
			{
				if(!this.RightCheck("新增模板"))
				{
					// If the right is denied or the dialog adds nothing, the combo returns to
					// index 0, which raises this handler again for that template.
					cmbTemplate.SelectedIndex=0;
					return;
				}
				frmTemplateAdd  frmFrmTemplateAdd=new frmTemplateAdd();
				frmFrmTemplateAdd.FacadeURL=this.FacadeURL;
				frmFrmTemplateAdd.userGuid=this.userGuid;
				frmFrmTemplateAdd.LinkType=this.LinkType;
				frmFrmTemplateAdd.ShowDialog();
				if(frmFrmTemplateAdd.IsAdd)
				{
					// Rebinds the list so that it includes the new template.
					GetTemplateBindToComboBox();
					// Detached while the new template is located by name and selected, and
					// attached again afterwards; the tree is then reloaded once, explicitly,
					// below.
					cmbTemplate.SelectedValueChanged-=new EventHandler(cmbTemplate_SelectedValueChanged);
					for(int i=0;i<templateDataSet.Tables[0].Rows.Count;i++)
					{
                        DataRow row = templateDataSet.Tables[0].Rows[i];
						if(row["Name"].ToString()==frmFrmTemplateAdd.templateNameAdd)
						{
							cmbTemplate.SelectedIndex=i;
							break;
						}
					}
					cmbTemplate.SelectedValueChanged+=new EventHandler(cmbTemplate_SelectedValueChanged);
					// These strings ignore formParas and have no leading space.
					sqlWhere = "and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and IsNull(a.MenuLevel,0)=1";
					oracleWhere = "and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and nvl(a.MenuLevel,0)=1";
					treeFunction.AfterSelect-=new TreeViewEventHandler(treeFunction_AfterSelect);
					InitTree();
				}
				else
					cmbTemplate.SelectedIndex=0;
				frmFrmTemplateAdd.Dispose();
			}
			else
			{
				// This rebuilds the where strings as refresh does, but leaves the restore button's
				// visibility unchanged.
				if(formParas!=null && formParas!="")
				{
					sqlWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and IsNull(a.MenuLevel,0)=1";
					oracleWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and nvl(a.MenuLevel,0)=1";
					string[] formParasArr = formParas.Split (',');
					sqlWhere = sqlWhere + " and A.MenuGuid='" + formParasArr[0] + "'";
					oracleWhere = oracleWhere + " and A.MenuGuid='" + formParasArr[0] + "'";
				}
				else
				{
					sqlWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and IsNull(a.MenuLevel,0)=1 ";
					oracleWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and nvl(a.MenuLevel,0)=1 ";
				}
				// Detached because InitTree attaches it again.
				this.treeFunction.AfterSelect-=new TreeViewEventHandler(treeFunction_AfterSelect);
				InitTree();
			}
		}

        /// <summary>
        /// 菜单模板绑定到下拉列表中
        /// </summary>
        public void GetTemplateBindToComboBox()
        {
            // Replaces templateDataSet with the server's template list.
            templateDataSet = accesser.DoPostBack("TemplateDatabase", userGuid, "GetTemplateNameData", "") as DataSet;
            // The "新增..." row, with a fresh Guid, is added only when formParas is exactly empty; a
            // null formParas skips it.
            if (formParas == "")
            {
                DataRow newTemplateNameRow = templateDataSet.Tables[0].NewRow();
                newTemplateNameRow["Guid"] = System.Guid.NewGuid().ToString();
                newTemplateNameRow["Name"] = "新增...";
                templateDataSet.Tables[0].Rows.Add(newTemplateNameRow);
                templateDataSet.AcceptChanges();
            }
            // The combo binds the MenuTemplate table, showing Name and using Guid as the value.
            cmbTemplate.DataSource = templateDataSet.Tables["MenuTemplate"];
            cmbTemplate.DisplayMember = "Name";
            cmbTemplate.ValueMember = "Guid";
        }

        /// <summary>
        /// Order matters: the user guid and the accesser come first, because each later step calls
        /// the server.
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            userGuid = Romens.Common.PublicString.OperatorInfo.UserGuid;
            accesser = new Romens.RCP.NET.NetAccesser(this.FacadeURL, this.LinkType);
            // 绑定下拉列表
            GetTemplateBindToComboBox();
            // Attached only after the combo is bound, so the first binding does not run the reload
            // handler.
            cmbTemplate.SelectedValueChanged += new EventHandler(cmbTemplate_SelectedValueChanged);
            #region
            // Builds the same where strings as refresh; with formParas set, the top level is
            // limited to its first item and the restore button is hidden.
            if (formParas != null && formParas != "")
            {
                sqlWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and IsNull(a.MenuLevel,0)=1";
                oracleWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and nvl(a.MenuLevel,0)=1";
                string[] formParasArr = formParas.Split (',');
                sqlWhere = sqlWhere + " and A.MenuGuid='" + formParasArr[0] + "'";
                oracleWhere = oracleWhere + " and A.MenuGuid='" + formParasArr[0] + "'";
                this.toolRecovery.Visible = false;
            }
            else
            {
                sqlWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and IsNull(a.MenuLevel,0)=1 ";
                oracleWhere = " and a.MenuTemplateGuid='" + cmbTemplate.SelectedValue + "' and nvl(a.MenuLevel,0)=1 ";
            }
            #endregion
            // The first tree load; AfterSelect has not been attached yet, so selecting the root
            // inside InitTree does not run it.
            InitTree();
        }
        #region 初始化树型菜单
        /// <summary>
        /// 初始化树型菜单
        /// </summary>
		public void InitTree()
		{	
			// Rebuilds the tree from scratch: a fixed root with one child per top-level detail
			// row, and the grid bound to the same ds.
			treeFunction.Nodes.Clear();
			try
			{
				Hashtable hash=new Hashtable();
				hash["sqlWhere"]=sqlWhere;
				hash["oracleWhere"] = oracleWhere;
				hash["depth"]=0;
				// Sends the current sqlWhere and oracleWhere at depth 0.
				ds = (this.accesser.DoPostBack ("TemplateDatabase", userGuid, "GetTreeDepthData", hash) as Hashtable)["ds"] as DataSet;
				// The root's Name is set to Guid.Empty's string form.
				TreeNode topnode=treeFunction.Nodes.Add("子系统分组列表");
				topnode.Name=Guid.Empty.ToString();
				for(int i=0;i<ds.Tables["MenuTemplateDetail"].Rows.Count;i++)
				{
					TreeNode childnode=new TreeNode(ds.Tables["MenuTemplateDetail"].Rows[i]["Name"].ToString(),0,1);
					childnode.Name=ds.Tables["MenuTemplateDetail"].Rows[i]["MenuGuid"].ToString();
					topnode.Nodes.Add(childnode);
				}
				topnode.Expand();
				// Selecting the root before AfterSelect is attached means this selection does not
				// load anything again.
				treeFunction.SelectedNode=topnode;
				gridFunction.BoundToDataSet(ds, ds.Tables["MenuTemplateDetail"].TableName);
				this.gridFunction.DataGrid.Cols["Guid"].Visible=false;
				this.gridFunction.DataGrid.Cols["MenuGuid"].Visible=false;//隐藏列为了更改
				// Attached last; every caller detaches it first, so it stays subscribed once.
				treeFunction.AfterSelect+=new TreeViewEventHandler(treeFunction_AfterSelect);
				CancelSelectFirstRow();
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}		

		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer's component container when disposing is true, then the base
			// form.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolNew = new System.Windows.Forms.ToolStripButton();
			this.toolSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolDelete = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolAuthenticate = new System.Windows.Forms.ToolStripButton();
			this.toolRecovery = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolIP = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.btnSelect = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolRefresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolExit = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.treeFunction = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.gridFunction = new BrowerGrid();
			this.cmbTemplate = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbFunc = new System.Windows.Forms.ToolStripButton();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolNew,
            this.toolSave,
            this.toolStripSeparator2,
            this.toolDelete,
            this.toolStripSeparator3,
            this.toolAuthenticate,
            this.toolRecovery,
            this.toolStripSeparator4,
            this.toolIP,
            this.tbFunc,
            this.toolStripSeparator6,
            this.btnSelect,
            this.toolStripSeparator1,
            this.toolRefresh,
            this.toolStripSeparator5,
            this.toolExit});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(734, 35);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolNew
			// 
			this.toolNew.Image = ((System.Drawing.Image)(resources.GetObject("toolNew.Image")));
			this.toolNew.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolNew.Name = "toolNew";
			this.toolNew.Size = new System.Drawing.Size(33, 32);
			this.toolNew.Text = "新增";
			this.toolNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// toolSave
			// 
			this.toolSave.Image = ((System.Drawing.Image)(resources.GetObject("toolSave.Image")));
			this.toolSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolSave.Name = "toolSave";
			this.toolSave.Size = new System.Drawing.Size(33, 32);
			this.toolSave.Text = "保存";
			this.toolSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolSave.Visible = false;
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
			// 
			// toolDelete
			// 
			this.toolDelete.Image = ((System.Drawing.Image)(resources.GetObject("toolDelete.Image")));
			this.toolDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolDelete.Name = "toolDelete";
			this.toolDelete.Size = new System.Drawing.Size(33, 32);
			this.toolDelete.Text = "删除";
			this.toolDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 35);
			// 
			// toolAuthenticate
			// 
			this.toolAuthenticate.Image = ((System.Drawing.Image)(resources.GetObject("toolAuthenticate.Image")));
			this.toolAuthenticate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolAuthenticate.Name = "toolAuthenticate";
			this.toolAuthenticate.Size = new System.Drawing.Size(33, 32);
			this.toolAuthenticate.Text = "授权";
			this.toolAuthenticate.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// toolRecovery
			// 
			this.toolRecovery.Image = ((System.Drawing.Image)(resources.GetObject("toolRecovery.Image")));
			this.toolRecovery.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolRecovery.Name = "toolRecovery";
			this.toolRecovery.Size = new System.Drawing.Size(33, 32);
			this.toolRecovery.Text = "恢复";
			this.toolRecovery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 35);
			// 
			// toolIP
			// 
			this.toolIP.Image = ((System.Drawing.Image)(resources.GetObject("toolIP.Image")));
			this.toolIP.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolIP.Name = "toolIP";
			this.toolIP.Size = new System.Drawing.Size(45, 32);
			this.toolIP.Text = "IP授权";
			this.toolIP.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 35);
			// 
			// btnSelect
			// 
			this.btnSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnSelect.Image")));
			this.btnSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(33, 32);
			this.btnSelect.Text = "引入";
			this.btnSelect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
			// 
			// toolRefresh
			// 
			this.toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
			this.toolRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolRefresh.Name = "toolRefresh";
			this.toolRefresh.Size = new System.Drawing.Size(33, 32);
			this.toolRefresh.Text = "刷新";
			this.toolRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 35);
			// 
			// toolExit
			// 
			this.toolExit.Image = ((System.Drawing.Image)(resources.GetObject("toolExit.Image")));
			this.toolExit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolExit.Name = "toolExit";
			this.toolExit.Size = new System.Drawing.Size(33, 32);
			this.toolExit.Text = "退出";
			this.toolExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// statusStrip1
			// 
			this.statusStrip1.Location = new System.Drawing.Point(0, 463);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(734, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 35);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.treeFunction);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.gridFunction);
			this.splitContainer1.Size = new System.Drawing.Size(734, 428);
			this.splitContainer1.SplitterDistance = 150;
			this.splitContainer1.TabIndex = 2;
			// 
			// treeFunction
			// 
			this.treeFunction.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeFunction.ImageIndex = 0;
			this.treeFunction.ImageList = this.imageList1;
			this.treeFunction.Location = new System.Drawing.Point(0, 0);
			this.treeFunction.Name = "treeFunction";
			this.treeFunction.SelectedImageIndex = 1;
			this.treeFunction.Size = new System.Drawing.Size(150, 428);
			this.treeFunction.TabIndex = 0;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Close");
			this.imageList1.Images.SetKeyName(1, "Open");
			// 
			// gridFunction
			// 
			this.gridFunction.CtrlObject = null;
			this.gridFunction.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridFunction.FacadeURL = "";
			this.gridFunction.KeyField = "";
			this.gridFunction.LinkType = Romens.RCP.NET.emLinkType.Auto;
			this.gridFunction.Location = new System.Drawing.Point(0, 0);
			this.gridFunction.Margin = new System.Windows.Forms.Padding(2);
			this.gridFunction.Name = "gridFunction";
			this.gridFunction.NetInfo = "";
			this.gridFunction.RemoteDataType = "";
			this.gridFunction.RemoteUserGuid = "";
			this.gridFunction.Size = new System.Drawing.Size(580, 428);
			this.gridFunction.SysDate = new System.DateTime(((long)(0)));
			this.gridFunction.TabIndex = 0;
			this.gridFunction.TipCaption = "";
			// 
			// cmbTemplate
			// 
			this.cmbTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTemplate.FormattingEnabled = true;
			this.cmbTemplate.Location = new System.Drawing.Point(513, 4);
			this.cmbTemplate.Name = "cmbTemplate";
			this.cmbTemplate.Size = new System.Drawing.Size(172, 20);
			this.cmbTemplate.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(445, 7);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 12);
			this.label1.TabIndex = 4;
			this.label1.Text = "界面模板";
			// 
			// tbFunc
			// 
			this.tbFunc.Image = ((System.Drawing.Image)(resources.GetObject("tbFunc.Image")));
			this.tbFunc.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tbFunc.Name = "tbFunc";
			this.tbFunc.Size = new System.Drawing.Size(57, 32);
			this.tbFunc.Text = "功能授权";
			this.tbFunc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(734, 485);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmbTemplate);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Name = "frmMain";
			this.ShowIcon = false;
			this.Text = "主控台编辑器";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
