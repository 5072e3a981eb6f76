/*
 * State of the editor's piece inventory, shared through static fields: the point picked and
 * whether the bar is scrolling.
 */
using UnityEngine;

public class Inventory : MonoBehaviour {

	public static Vector2 point;
	public static bool InventoryMoving;
}
