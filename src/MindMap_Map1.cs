namespace 心智图1._0
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Serializable, so every field of the map container is written out with it.
    /// </summary>
    [Serializable]
    internal class MindMap_Map1
    {
        private MindMap_Message tree;
        /// <summary>
        /// Starts empty so a new map has no mini-maps, but the setter accepts null.
        /// </summary>
        private List<MindMap_Message> mini = new List<MindMap_Message>();
        /// <summary>
        /// Holds MindMap_Relation1 items, a different type from the MindMap_Relation list kept on
        /// each node.
        /// </summary>
        private List<MindMap_Relation1> relation = new List<MindMap_Relation1>();

        public MindMap_Map1()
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

        internal List<MindMap_Relation1> Relation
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
