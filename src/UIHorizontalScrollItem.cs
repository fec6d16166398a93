using UnityEngine;

/// <summary>
/// One page of ten level buttons; group 0 holds levels 1 to 10, group 1 levels 11 to 20.
/// </summary>
public class UIHorizontalScrollItem : MonoBehaviour {

    public int group;
}
