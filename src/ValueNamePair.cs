/// <summary>
/// Holds a name together with a value of any type, stored as object.
/// </summary>
public struct ValueNamePair{
	public string name;
	public object obj;
	public ValueNamePair(string name, object obj) {
		this.name = name;
		this.obj = obj;
	}
}
