/*
 * NHibernate maps this entity, and its members are virtual so the library can proxy them.
 * ResourceTreeDao walks ChildNodes recursively to build a TreeSet. A new node starts with an empty
 * ChildNodes list, so that walk needs no null check.
 */
using System;
using System.Collections.Generic;

namespace BRATALOR.SystemWebComponent.Model
{
    /// <summary>
    /// A node of the resource (category) tree (SYS_ResourceTree).
    /// </summary>
    public class SYS_ResourceTree
    {
        public virtual int ResourceTreeID { get; set; }
        public virtual int ParentID { get; set; }
        public virtual String Code { get; set; }
        public virtual String Name { get; set; }
        public virtual String Description { get; set; }
        public virtual String TypeCode { get; set; }
        public virtual String StatusCode { get; set; }
        public virtual int OrderNumber { get; set; }
        public virtual String ExtPath { get; set; }
        /// <summary>The child nodes in OrderNumber order.</summary>
        public virtual IList<SYS_ResourceTree> ChildNodes { get; set; } = new List<SYS_ResourceTree>();
    }
}
