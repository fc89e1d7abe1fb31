/*
 * Plain data holder pairing a supply name, count and integer type.
 */
using UnityEngine;

public class Supply {
	public string name;
	public int count;
	public int type;

	public Supply(string name, int count, int type)
	{
		this.name = name;
		this.count = count;
		this.type = type;
	}
}
