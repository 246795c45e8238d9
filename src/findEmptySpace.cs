/*
 * Declares a tag list, a no-enemy-zone flag, and private width, height and timer settings of 8, 8
 * and 0.1. The class defines no methods.
 */
using UnityEngine;

public class findEmptySpace : MonoBehaviour
{
    public string[] checkTagList;
    public bool isNoEnemyZone = true;

    private float randomWidth = 8f;
    private float randomHeight = 8f;
    private float findTimer = 0.1f;
}
