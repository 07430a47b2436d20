/*
 * Holds one node of a keyed graph as a data contract: its key, its data, the parent key from its
 * row, and lists of direct and calculated parent and child links.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixdenix.Ccl.Contract
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class GraphItem<TKey, TValue>
    {
        [DataMember]
        public TKey Key { get; set; }

        [DataMember]
        public List<TKey> ParentKeys { get; set; }//all parent keys in the data

        [DataMember]
        public TValue Data { get; set; }

        //These are calculated values to navigate the graph
        [DataMember]
        public List<TKey> AllChildKeys { get; set; }

        [DataMember]
        public List<GraphItem<TKey, TValue>> ChildItems { get; set; }

        /// <summary>
        /// All the parents until the root
        /// </summary>
        [DataMember]
        public List<TKey> AllParentKeys { get; set; }

        /// <summary>
        /// RowParentKey and ParentItems lack DataMember, so the data contract serializer skips them
        /// and they do not survive serialization.
        /// </summary>
        public TKey RowParentKey { get; set; }

        public List<GraphItem<TKey, TValue>> ParentItems { get; set; }

        /// <summary>
        /// The given parentKey is stored only in RowParentKey and is not added to ParentKeys; every
        /// list starts empty and non-null.
        /// </summary>
        public GraphItem(TKey key, TKey parentKey, TValue data)
        {
            Key = key;
            RowParentKey = parentKey;

            Data = data;

            ParentKeys = new List<TKey>(5);
            ParentItems = new List<GraphItem<TKey, TValue>>(5);
            AllParentKeys = new List<TKey>();

            ChildItems = new List<GraphItem<TKey, TValue>>(5);
            AllChildKeys = new List<TKey>();
        }
    }
}
