/*
 * Asset holding a list of VectorsArray assets, each an array of Vector3 positions.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Game3/Collection of vector arrays")]
public class CollectionOfVectorArrays : ScriptableObject
{
	public List<VectorsArray> collection;
}
