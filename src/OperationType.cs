using UnityEngine;

// Token: 0x0200000B RID: 11
public class OperationType : MonoBehaviour
{
    // Token: 0x0400001E RID: 30
    public type_operation type;

    // Token: 0x0400001F RID: 31
    public int number;

    // Token: 0x04000020 RID: 32
    public bool active;

    // Token: 0x04000022 RID: 34
    public OperationType other_collider;

    // Token: 0x0500000E RID: 14 RVA: 0x00002742 File Offset: 0x00000942
    private void Start()
    {
        // Each gate is re-armed when the scene loads; the player clears this flag after the first
        // hit.
        this.active = true;
    }
}
