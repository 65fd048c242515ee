/// <summary>
/// Ship classes; PowerUpsController compares their names, stored as "ClaseNaveWp", to gate the
/// class weapons.
/// </summary>
public enum TypoNave {
	Defensiva,
	Combinada,
	Ofensiva
}
