/// <summary>
/// A skill hitbox that is handed the damage it deals.
/// </summary>
public interface IGetDamages
{
    void GetDame(float dame);
}
