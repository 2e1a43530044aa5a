using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Slb.Ocean.Petrel;
using Slb.Ocean.Petrel.DomainObject.Well;

namespace Alsator.Ocean
{
    /// <summary>
    /// The project's objects with check boxes; with ShowBoreholes, its boreholes.
    /// </summary>
    class PetrelCheckboxTree : TreeView
    {
        /// <summary>
        /// What a node stands for.
        /// </summary>
        public class NodeInfo
        {
            public object obj;

            public NodeInfo(object obj)
            {
                this.obj = obj;
            }
        }

        public PetrelCheckboxTree()
        {
            CheckBoxes = true;
        }

        public bool ShowBoreholes { get; set; }

        /// <summary>
        /// Fills the tree from the primary project; every node starts unchecked.
        /// </summary>
        public void Populate()
        {
            BeginUpdate();
            Nodes.Clear();
            if (ShowBoreholes && PetrelProject.PrimaryProject != null)
            {
                foreach (Borehole borehole in WellRoot.Get(PetrelProject.PrimaryProject).BoreholeCollection)
                {
                    if (borehole.IsGood)
                        Nodes.Add(new TreeNode(borehole.Name) { Tag = new NodeInfo(borehole) });
                }
            }
            EndUpdate();
        }

        public void SetCheckedAll(bool check)
        {
            foreach (TreeNode node in Nodes)
                node.Checked = check;
        }

        /// <summary>
        /// Checks the nodes whose objects have these Droids and unchecks the others.
        /// </summary>
        public void SetCheckedItems(string[] droids)
        {
            List<string> ids = new List<string>(droids);
            foreach (TreeNode node in Nodes)
                node.Checked = ids.Contains(Droid(((NodeInfo)node.Tag).obj));
        }

        public List<NodeInfo> GetCheckedItems(Type type)
        {
            List<NodeInfo> items = new List<NodeInfo>();
            foreach (TreeNode node in Nodes)
            {
                NodeInfo info = (NodeInfo)node.Tag;
                if (node.Checked && type.IsInstanceOfType(info.obj))
                    items.Add(info);
            }
            return items;
        }

        private static string Droid(object obj)
        {
            Borehole borehole = obj as Borehole;
            return borehole == null ? null : borehole.Droid.ToString();
        }
    }
}
