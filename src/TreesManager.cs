/*
 * Tracks which trees occupy five frame slots. Slots 0 and 1 are the big and small origins, and
 * dragged trees land in the higher slots. A move either swaps two placed trees or evicts the
 * occupant. Otherwise it clears the old slot, moves the trees and records them, then refills an
 * empty origin slot with fresh trees. DestroyNewTrees clears the placed ones, and both origin
 * trees spawn shortly after Awake.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(TreesMaker), typeof(TreesMover))]
public class TreesManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by position ID; a null entry means the frame is empty.
    /// </summary>
    public Trees[] treesInFrames;

    public RectTransform canvasRectTransform;

    private TreesMaker treesMaker;
    private TreesMover treesMover;

    private const int smallTreesOriginID = 1;
    private const int bigTreesOriginID = 0;

    // ReadOnly
    public int SmallTreesOriginID
    {
        get
        {
            return smallTreesOriginID;
        }
    }
    public int BigTreesOriginID
    {
        get
        {
            return bigTreesOriginID;
        }
    }
    void Awake()
    {

        treesMaker = GetComponent<TreesMaker>();
        treesMover = GetComponent<TreesMover>();

        treesInFrames = new Trees[5];

        StartCoroutine(SpawnTreesWithDelay());
    }

    public void DestroyNewTrees()
    {
        // New trees spawn in 3rd and 4th frame. Replaying animation via starting the animator.Update method leads to letting new trees have position of the 1st and 2nd frame.
        // So we need to destroy them in order to create a new ones in right place.
        
        for (int i = 2; i < 5; i++)
        {
            // Destroyed entries stay in the array but compare equal to null once Unity finishes
            // destroying them.
            if (treesInFrames[i] != null)
            {
                Destroy(treesInFrames[i].gameObject);
            }
        }
    }

    public void RestoreTreesPosition(Trees trees)
    {
        // Sends the trees back to the slot they last occupied, which a failed drop leaves
        // unchanged.
        treesMover.MoveTreesToPosition(trees, trees.CurrentPositionID);
    }

    public void MoveTreesToNewFrame(Trees treesToMove, int newPositionID)
    {
        if (treesInFrames[newPositionID] != null)
        {
            // Only trees already placed outside the origin slots swap with the occupant; trees
            // taken from an origin evict it instead. Example: trees in slot 3 dropped on occupied
            // slot 2 swap places.
            if (treesToMove.CurrentPositionID != bigTreesOriginID && treesToMove.CurrentPositionID != smallTreesOriginID)
            {
                SwitchTrees(treesToMove.CurrentPositionID, newPositionID);
                RespawnTrees();
                return;
            }
            RemoveTrees(newPositionID);
        }
        // Clearing the old slot first lets RespawnTrees see an emptied origin and refill it.
        RemoveTreesFromArray(treesToMove.CurrentPositionID);
        treesMover.MoveTreesToPosition(treesToMove, newPositionID);
        AddTreesToArray(treesToMove, newPositionID);

        RespawnTrees();
    }

    private void RemoveTrees(int positionID)
    {
        Destroy(treesInFrames[positionID].gameObject);
    }
    private void SwitchTrees(int oldPositionID, int newPositionID)
    {
        Trees trees1 = treesInFrames[oldPositionID];
        Trees trees2 = treesInFrames[newPositionID];

        treesMover.MoveTreesToPosition(trees1, newPositionID);
        treesMover.MoveTreesToPosition(trees2, oldPositionID);
        AddTreesToArray(trees1, newPositionID);
        AddTreesToArray(trees2, oldPositionID);
    }
    private void RemoveTreesFromArray(int positionID)
    {
        treesInFrames[positionID] = null;
    }
    private void AddTreesToArray(Trees treesToAdd, int positionID)
    {
        treesInFrames[positionID] = treesToAdd;
    }
    private void RespawnTrees()
    {
        // Refills at most one origin per call, big before small.
        if(treesInFrames[bigTreesOriginID] == null)
        {
            SpawnBigTrees();
        } else if(treesInFrames[smallTreesOriginID] == null)
        {
            SpawnSmallTrees();
        }
    }

    private void SpawnSmallTrees()
    {
        treesInFrames[smallTreesOriginID] = treesMaker.CreateNewSmallTrees();
    }
    private void SpawnBigTrees()
    {
        treesInFrames[bigTreesOriginID] = treesMaker.CreateNewBigTrees();
    }

    private IEnumerator SpawnTreesWithDelay()
    {
        // Without the awaid, trees will be spawned not in the first and second frames, but in third and fourth!
        yield return new WaitForSeconds(0.1f);
        SpawnSmallTrees();
        SpawnBigTrees();
    }
}
