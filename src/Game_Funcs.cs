/*
 * Static 2D geometry helpers and GameObject list utilities; all of them work in the x/y plane and
 * ignore z.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Game_Funcs : MonoBehaviour
{
	/// <summary>
	/// Planar distance that ignores z. For example, from (0,0) to (3,4) it is sqrt(9+16) = 5.
	/// </summary>
	public static float Range(Vector3 src, Vector3 dst)
	{
		return Mathf.Sqrt((Mathf.Abs(dst.x - src.x)*Mathf.Abs(dst.x - src.x)) + (Mathf.Abs(dst.y - src.y)*Mathf.Abs(dst.y - src.y)));
	}

	/// <summary>
	/// Atan2 of (dst.y - src.y, dst.x - src.x). A negative result gets 2π added, giving degrees in
	/// [0, 360). For example, a target straight below gives atan2(-1,0) = -π/2, which becomes 3π/2,
	/// or 270.
	/// </summary>
	public static float Angle(Vector3 src, Vector3 dst)
	{
		float angle_to_destination = (Mathf.Atan2(-1*(src.y - dst.y), dst.x - src.x));
		if(angle_to_destination < 0)
			angle_to_destination += Mathf.PI*2.0f;
		else if(angle_to_destination > Mathf.PI)
			angle_to_destination -= Mathf.PI*2.0f;

		return angle_to_destination*Mathf.Rad2Deg;
	}

	/// <summary>
	/// Returns the negated z of the 2D cross product A×B. For example, A=(1,0) and B=(0,1) give -1.
	/// </summary>
	public static float Angle_Dir(Vector3 A, Vector3 B)
	{
		return -A.x*B.y + A.y*B.x;
	}

	/// <summary>
	/// With needs_parent set, keeps only objects having an ancestor of that name; an object without
	/// a parent is left out.
	/// </summary>
	public static List<GameObject> Advanced_List_Add(GameObject[] list, string needs_parent = "")
	{
		List<GameObject> tmp_list = new List<GameObject>();

		foreach(GameObject obj in list)
		{
			if(needs_parent != string.Empty)
			{
				// The search starts at the parent, so a match on the object's own name does not
				// count.
				Transform tmp = obj.transform.parent;

				while(tmp)
				{
					if(tmp.gameObject.name == needs_parent)
					{
						tmp_list.Add(obj);
						break;
					}

					tmp = tmp.parent;
				}
			}
			else
			{
				tmp_list.Add(obj);
			}
		}

		return tmp_list;
	}

	/// <summary>
	/// Modifies list1 in place and returns it. Duplicates already in list1 stay, and only items of
	/// list2 not yet present are appended.
	/// </summary>
	public static List<GameObject> Merge_List(List<GameObject> list1, List<GameObject> list2)
	{
		foreach(GameObject obj in list2)
		{
			if(list1.Contains(obj) == false)
			{
				list1.Add(obj);
			}
		}

		return list1;
	}
}
