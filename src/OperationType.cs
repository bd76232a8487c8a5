/*
 * Holds one gate's operation kind, operand and single-use flag, which Start sets to true.
 */
using UnityEngine;

public class OperationType : MonoBehaviour
{
    public type_operation type;

    public int number;

    public bool active;

    public OperationType other_collider;

    private void Start()
    {
        this.active = true;
    }
}
