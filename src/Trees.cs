/*
 * Marks a draggable trees object. On Awake it finds its drag handler and its parent TreesManager,
 * routes failed drags back to the manager's restore method, and takes its origin slot from its
 * tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class Trees : MonoBehaviour
{
    [HideInInspector]
    public ItemDragHandler itemDragHandler;

    [HideInInspector]
    public TreesManager treesManager;

    private int currentPositionID;
    private int treesID;

    public int CurrentPositionID
    {
        get
        {
            return currentPositionID;
        }
        set
        {
            currentPositionID = value;
        }
    }

    public int TreesID { get { return treesID; } }

    private void Awake()
    {
        itemDragHandler = GetComponent<ItemDragHandler>();
        treesManager = transform.parent.GetComponent<TreesManager>();
        itemDragHandler.RestoreTreesPosition.AddListener(() => treesManager.RestoreTreesPosition(this));

        SetItemIDs();

    }

    /// <summary>
    /// BigTrees start in slot 0 and SmallTrees in slot 1; any other tag leaves both IDs at 0.
    /// </summary>
    private void SetItemIDs()
    {
        if (gameObject.tag == "BigTrees")
        {
            treesID = treesManager.BigTreesOriginID;
            currentPositionID = treesID;
        } else if (gameObject.tag == "SmallTrees")
        {
            treesID = treesManager.SmallTreesOriginID;
            currentPositionID = treesID;
        }
    }
}
