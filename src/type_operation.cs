// A gate's operation, read by MoneyHoneyPlayer.OnTriggerEnter.
public enum type_operation
{
    add,
    decrease,
    multi,
    div,
    taxes,
    rdm_taxes,
    fls,
    tr
}
