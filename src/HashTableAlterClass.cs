using System.Collections.Generic;

/// <summary>
/// Ordered key/value pairs kept in two parallel lists. Add does not check for duplicates, and
/// lookups return the first match by Equals, so boxed int keys match by value.
/// </summary>
public class HashTableAlterClass {

	List<object> Keys;
	List<object> values;
	public HashTableAlterClass () {
		Keys = new List<object> ();
		values = new List<object> ();
	}

	public int Count {
		get { return Keys.Count; }
	}

	public void Add(object key,object value) {
		Keys.Add (key);
		values.Add (value);
	}

	public void Clear() {
		Keys.Clear ();
		values.Clear ();
	}

	/// <summary>
	/// Removes by key, or by value when no key matches.
	/// </summary>
	public void Remove(object key) {
		int pos = -1;
		if(Keys.Contains(key)) {
			pos = Keys.IndexOf(key);
		} else if (values.Contains(key)) {
			pos = values.IndexOf(key);
		}

		if(pos != -1) {
			Keys.RemoveAt(pos);
			values.RemoveAt(pos);
		}
	}

	public bool Contains(object key) {
		bool flag = false;
		if(Keys.Contains(key)) {
			flag= true;
		}
		return flag;
	}

	public object  Get(object key) {
		int pos = -1;
		if (Keys.Contains (key)) {
			pos = Keys.IndexOf(key);
		}
		if (pos != -1) {
			return ((object)values[pos]);		
		} 

		// Null when the key is absent.
		return null;
	}

	public object GetKey(int position) {
		return Keys[position];
	}

	public object GetValue(int position) {
		return values[position];
	}
}
