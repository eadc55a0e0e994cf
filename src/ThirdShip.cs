/// <summary>
/// The trident ship's armor: the same armor, shield and crash rules as RaptorArmor. Its armor value
/// is set in the Inspector.
/// </summary>
public class ThirdShip : RaptorArmor
{
}
