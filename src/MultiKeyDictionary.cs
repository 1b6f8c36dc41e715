/*
 * Two-level map from T1 to an inner T2-to-T3 dictionary; reading the indexer with an unseen T1 key
 * adds and returns an empty inner dictionary.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1,T2,T3> : Dictionary<T1,Dictionary<T2,T3>> {
    public new Dictionary<T2,T3> this[T1 key] {
        get {
            if (!ContainsKey (key)) {
                Add (key,new Dictionary<T2,T3>());
            }
            Dictionary<T2,T3> vals;
            TryGetValue (key,out vals);
            return vals;
        }
    }
    /// <summary>
    /// Checks both levels without adding anything.
    /// </summary>
    public bool  ContainsKey(T1 key1,T2 key2 ) {
        Dictionary<T2,T3> vals;
        TryGetValue (key1,out vals);
        if (vals == null) {
            return false;
        }
        return vals.ContainsKey (key2);
    }
}
