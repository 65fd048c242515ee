/// <summary>
/// Asteroid life: dies to shots like any enemy.
/// </summary>
public class VidaAster : BaseVida {
}
