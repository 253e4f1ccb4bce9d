/*
 * Ordered key-value store kept as two parallel lists, where index i of keys pairs with index i of
 * values. Lookups are linear scans using Equals, so boxed ints match by value. Duplicate keys are
 * allowed, and Get returns the value of the first match.
 */
using System.Collections.Generic;

public class HashTableAlterClass {

	List<object> keys;
	List<object> values;
	public HashTableAlterClass () {
		keys = new List<object> ();
		values = new List<object> ();
	}

	public int Count {
		get { return keys.Count; }
	}

	public void Add(object key,object value) {
		keys.Add (key);
		values.Add (value);
	}

	public void Clear() {
		keys.Clear ();
		values.Clear ();
	}

	/// <summary>
	/// Removes the first pair whose key matches, or failing that, the first whose value matches.
	/// </summary>
	public void Remove(object key) {
		int pos = -1;
		if(keys.Contains(key)) {
			pos = keys.IndexOf(key);
		} else if (values.Contains(key)) {
			pos = values.IndexOf(key);
		}

		if(pos != -1) {
			keys.RemoveAt(pos);
			values.RemoveAt(pos);
		}
	}

	public bool Contains(object key) {
		return keys.Contains(key);
	}

	public object  Get(object key) {
		int pos = -1;
		if (keys.Contains (key)) {
			pos = keys.IndexOf(key);
		}
		if (pos != -1) {
			return values[pos];		
		} 

		return null;
	}

	public object GetKey(int position) {
		return keys[position];
	}

	public object GetValue(int position) {
		return values[position];
	}
}
