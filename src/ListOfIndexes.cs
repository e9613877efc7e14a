/*
 * Asset holding a list of indexes, named for their correct order.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "ListOfIndexes")]
public class ListOfIndexes : ScriptableObject
{
	public List<int> IndexesInRightOrder;
}
