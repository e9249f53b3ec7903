using System;
using System.Collections;
using NHibernate;
using BRATALOR.SystemWebComponent.Model;
using BRATALOR.SystemWebComponent.Util;
using BRATALOR.Utility.Tree;

namespace BRATALOR.SystemWebComponent.DataAccess
{
    /// <summary>
    /// Resource tree nodes (SYS_ResourceTree) with NHibernate.
    /// </summary>
    public class ResourceTreeDao
    {
        private ISessionFactory sessions;

        public ResourceTreeDao(ISessionFactory sessions)
        {
            this.sessions = sessions;
        }

        /// <summary>
        /// The first node that matches the where-clause with all its descendants.
        /// </summary>
        public TreeSet GetResourceTreeSet(String where)
        {
            IList nodes = GetResourceTreeNodes(where);
            return nodes.Count > 0 ? ToTreeSet((SYS_ResourceTree)nodes[0]) : null;
        }

        public IList GetResourceTreeNodes(String where)
        {
            return HibernateUtil.Query(sessions, typeof(SYS_ResourceTree), "SYS_ResourceTree", where);
        }

        /// <summary>
        /// Inserts a new node or updates a loaded one.
        /// </summary>
        public void SaveResourceTreeNode(SYS_ResourceTree node)
        {
            HibernateUtil.Execute(sessions, session => session.SaveOrUpdate(node));
        }

        private static TreeSet ToTreeSet(SYS_ResourceTree node)
        {
            TreeSet tree = new TreeSet(node.Name, node.Code);
            foreach (SYS_ResourceTree child in node.ChildNodes)
            {
                tree.Children.Add(ToTreeSet(child));
            }
            return tree;
        }
    }
}
