/*
 * Holds one page of a map as a serializable bundle: the root node in Tree, further nodes in Mini,
 * and the page's relation lines. The runtime formatters save it by private field names, so
 * renaming a field stops pages saved under the old name from loading back.
 */
namespace 心智图1._0
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    [Serializable]
    internal class MindMap_Map
    {
        /// <summary>
        /// Null until a root is assigned; no default node is built.
        /// </summary>
        private MindMap_Message tree;
        /// <summary>
        /// Starts as an empty list, but the setter accepts null as well.
        /// </summary>
        private List<MindMap_Message> mini = new List<MindMap_Message>();
        /// <summary>
        /// The page's relation lines, the same MindMap_Relation items the window keeps per page.
        /// </summary>
        private List<MindMap_Relation> relation = new List<MindMap_Relation>();

        public MindMap_Map()
        {
        }

        internal MindMap_Message Tree
        {
            get
            {
                return this.tree;
            }
            set
            {
                this.tree = value;
            }
        }

        internal List<MindMap_Message> Mini
        {
            get
            {
                return this.mini;
            }
            set
            {
                this.mini = value;
            }
        }

        internal List<MindMap_Relation> Relation
        {
            get
            {
                return this.relation;
            }
            set
            {
                this.relation = value;
            }
        }
    }
}
