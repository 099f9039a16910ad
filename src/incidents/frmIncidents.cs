/*
 * Shows the active incidents as a two-level tree: each top node is a state tagged with a State
 * object, and each child is an incident tagged with its id string. FillTree rebuilds the whole
 * tree from the XML that IncidentManager returns. It runs once in the constructor and again on
 * every IncidentsRefreshed event. The form subscribes to that event when it is built and
 * unsubscribes when it closes. A user's selection is reported through IncidentTreeSelectionChanged
 * as the State of the selected node, while SelectNode and OpenIncident let other code steer the
 * tree.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using log4net;

using org.fentetix.client.gui;
using org.fentetix.client.ws.LoginAPI;

namespace org.fentetix.client.incidents
{
    /// <summary>
    /// The Incidents button's pane: a tree of the states with active incidents and their incidents.
    /// </summary>
    public class frmIncidents : frmWorkPane
    {
        /// <summary>
        /// One logger for the class, named after the declaring type.
        /// </summary>
        private static readonly ILog myLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Handlers receive the State of the selected node, which is the parent state when an
        /// incident node was picked.
        /// </summary>
        public delegate void IncidentTreeSelectionChangedEventHandler(object sender, IncidentTreeSelectionEventArgs e);

        public event IncidentTreeSelectionChangedEventHandler IncidentTreeSelectionChanged;

        /// <summary>
        /// Read only by FillTree, to choose the text shown when the tree is empty.
        /// </summary>
        private readonly bool myShowAsSearching;
        /// <summary>
        /// Visible only while the tree has no state nodes.
        /// </summary>
        private Label myStatusLabel;
        private TreeView myIncidentTree;

        /// <param name="showAsSearching">Say "searching" while the active incidents are being fetched.</param>
        public frmIncidents(bool doZOrder, bool showInTaskBar, bool showAsSearching, bool isModalDialog)
            : base(doZOrder, showInTaskBar, true, isModalDialog, false)
        {
            // Must be set before FillTree runs, because FillTree reads it for the status text.
            myShowAsSearching = showAsSearching;
            // The controls have to exist before FillTree fills them.
            InitializeComponent();
            FillTree();
            // IncidentManager is a singleton, so this subscription keeps the form referenced and
            // refilling until frmIncidents_FormClosed removes it.
            IncidentManager.GetInstance().IncidentsRefreshed += new IncidentManager.IncidentsRefreshedEventHandler(IncidentManager_IncidentsRefreshed);
            this.FormClosed += new FormClosedEventHandler(frmIncidents_FormClosed);
        }

        /// <summary>
        /// Builds the controls in code. The Fill-docked tree is added before the Top-docked label
        /// because docking runs in reverse z-order: the label docks first at the top and the tree
        /// takes the rest. HideSelection is false so the selection stays visible when the tree
        /// loses focus.
        /// </summary>
        private void InitializeComponent()
        {
            myStatusLabel = new Label();
            myIncidentTree = new TreeView();
            this.SuspendLayout();

            myStatusLabel.Dock = DockStyle.Top;
            myStatusLabel.Height = 24;
            myStatusLabel.Name = "myStatusLabel";

            myIncidentTree.Dock = DockStyle.Fill;
            myIncidentTree.HideSelection = false;
            myIncidentTree.Name = "myIncidentTree";
            myIncidentTree.AfterSelect += new TreeViewEventHandler(myIncidentTree_AfterSelect);

            this.Controls.Add(myIncidentTree);
            this.Controls.Add(myStatusLabel);
            this.ClientSize = new System.Drawing.Size(400, 500);
            this.Name = "frmIncidents";
            this.Text = "Incidents";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Selects and expands the state's node; clears the selection when the state has no incidents.
        /// A selected incident of that state stays selected.
        /// </summary>
        public void SelectNode(string stateId)
        {
            // Every top-level node carries a State in its Tag, as FillTree builds it, so the cast
            // holds.
            foreach (TreeNode stateNode in myIncidentTree.Nodes)
            {
                if (((State)stateNode.Tag).stateId == stateId)
                {
                    stateNode.Expand();
                    // This compares by reference. SelectedState returns the Tag of the state node,
                    // or of its parent, so if one of this state's incidents is selected the two
                    // are equal and the incident stays selected; otherwise the selection moves to
                    // the state node.
                    if (SelectedState() != stateNode.Tag)
                    {
                        myIncidentTree.SelectedNode = stateNode;
                    }
                    return;
                }
            }
            // Reached only when no state node has this id, for example after a refresh removed the
            // state.
            myIncidentTree.SelectedNode = null;
        }

        /// <summary>
        /// Shows the incident's node in the tree, and selects it when select is true.
        /// </summary>
        public void OpenIncident(JoinStatus currentStatus, JoinStatus requestedStatus, string incidentDisplayId, string incidentId, bool select)
        {
            myLog.Info("Opening incident " + incidentDisplayId + " (" + incidentId + ").");
            // Matches on the incident id stored in the Tag, not on the display id shown as the
            // node's text.
            foreach (TreeNode stateNode in myIncidentTree.Nodes)
            {
                foreach (TreeNode incidentNode in stateNode.Nodes)
                {
                    if ((string)incidentNode.Tag == incidentId)
                    {
                        // EnsureVisible expands the parent state and scrolls the node into view.
                        incidentNode.EnsureVisible();
                        if (select)
                        {
                            myIncidentTree.SelectedNode = incidentNode;
                        }
                        // Stops at the first match; if no node matches, the tree and its selection
                        // are left unchanged.
                        return;
                    }
                }
            }
        }

        private void FillTree()
        {
            // Captured before Nodes.Clear, which drops the selected node along with the tree.
            string selectedStateId = SelectedState() != null ? SelectedState().stateId : null;
            // Refilling keeps the user's choice of state; it is not a new selection to report.
            myIncidentTree.AfterSelect -= new TreeViewEventHandler(myIncidentTree_AfterSelect);
            // BeginUpdate/EndUpdate suppress repainting while every node is removed and re-added.
            myIncidentTree.BeginUpdate();
            myIncidentTree.Nodes.Clear();
            // "//state" finds state elements at any depth; each one becomes one top node.
            foreach (XmlElement state in IncidentManager.GetInstance().XmlGetIncidentTreeNode().SelectNodes("//state"))
            {
                State location = new State();
                location.stateId = state.GetAttribute("id");
                location.stateName = state.GetAttribute("name");

                // The count comes from the incidentsCount attribute, not from the number of
                // incident children, so "Ohio" with count "3" shows "Ohio (3)"; a missing
                // attribute reads as empty and shows "()".
                TreeNode stateNode = new TreeNode(location.stateName + " (" + state.GetAttribute("incidentsCount") + ")");
                stateNode.Tag = location;
                // The relative path "incident" takes only direct children of this state element.
                foreach (XmlElement incident in state.SelectNodes("incident"))
                {
                    TreeNode incidentNode = new TreeNode(incident.GetAttribute("displayId"));
                    // This id string is what OpenIncident compares against.
                    incidentNode.Tag = incident.GetAttribute("id");
                    stateNode.Nodes.Add(incidentNode);
                }
                myIncidentTree.Nodes.Add(stateNode);
            }
            myIncidentTree.EndUpdate();

            if (myIncidentTree.Nodes.Count > 0)
            {
                myStatusLabel.Visible = false;
            }
            else
            {
                myStatusLabel.Visible = true;
                // "Searching" is shown only when the pane was built with showAsSearching and the
                // manager's WiGetActiveIncidents is not null; otherwise the pane reports that
                // there are no active incidents.
                myStatusLabel.Text = (myShowAsSearching && IncidentManager.GetInstance().WiGetActiveIncidents != null)
                    ? "Searching for active incidents..." : "No active incidents.";
            }

            // The tree was just rebuilt with fresh State objects and nothing selected, so
            // SelectNode selects the new node for the saved id, or clears the selection if that
            // state is gone.
            if (selectedStateId != null)
            {
                SelectNode(selectedStateId);
            }
            // Re-attached only after the selection is restored. The earlier "-=" removes the
            // handler because delegates compare equal by target and method.
            myIncidentTree.AfterSelect += new TreeViewEventHandler(myIncidentTree_AfterSelect);
        }

        /// <summary>
        /// The state of the selected node (a state, or the state an incident belongs to).
        /// </summary>
        private State SelectedState()
        {
            // The tree has only two levels, so a node with a parent is an incident and its parent
            // holds the State.
            TreeNode node = myIncidentTree.SelectedNode;
            if (node == null)
            {
                return null;
            }
            return (State)(node.Parent != null ? node.Parent.Tag : node.Tag);
        }

        private void myIncidentTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Copied to a local so that an unsubscribe between the null check and the call cannot
            // leave a null to invoke.
            IncidentTreeSelectionChangedEventHandler handler = IncidentTreeSelectionChanged;
            if (handler != null)
            {
                handler(this, new IncidentTreeSelectionEventArgs(SelectedState()));
            }
        }

        /// <summary>
        /// The catch keeps a failed rebuild from propagating into IncidentManager's event-raising
        /// code; the error is only logged.
        /// </summary>
        private void IncidentManager_IncidentsRefreshed(object sender, EventArgs e)
        {
            try
            {
                FillTree();
            }
            catch (Exception ex)
            {
                myLog.Error("Refreshing the incident tree failed.", ex);
            }
        }

        private void frmIncidents_FormClosed(object sender, FormClosedEventArgs e)
        {
            IncidentManager.GetInstance().IncidentsRefreshed -= new IncidentManager.IncidentsRefreshedEventHandler(IncidentManager_IncidentsRefreshed);
        }
    }
}
