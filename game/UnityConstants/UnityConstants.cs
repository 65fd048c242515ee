/*
 * Holds compile-time constants for layer indices and their bit masks, a sorting layer, a scene
 * index and tag strings, so that other code can refer to them by name instead of by literal.
 * Because each value is a const, it is copied into calling code when that code compiles, so a
 * change here reaches callers only after they are rebuilt.
 */
namespace UnityConstants
{
    /// <summary>
    /// Each layer has an index constant and a matching Mask constant equal to 1 shifted left by
    /// that index. Masks can be combined with bitwise OR to test several layers at once, for
    /// example PlayerMask | EnemigesMask = 256 + 512 = 768.
    /// </summary>
    public static class Layers
    {				
		public const int Default = 0; // 1 << 0
		public const int TransparentFX = 1; // 1 << 1
		public const int Ignore_Raycast = 2; // 1 << 2
		public const int Water = 4; // 1 << 4
		public const int UI = 5; // 1 << 5
		public const int Player = 8; // 1 << 8
		public const int Enemiges = 9; // 1 << 9
		public const int Trasera = 10; // 1 << 10
		public const int Balas = 11; // 1 << 11
		public const int Decorado = 12; // 1 << 12
		public const int EscenaPJ = 13; // 1 << 13
		public const int Posicion = 14; // 1 << 14
		public const int Particulas = 15; // 1 << 15
		
		/// <summary>
		/// A mask must change together with its index. Water is index 4, so WaterMask is 1 &lt;&lt;
		/// 4 = 16. The indices skip values, so masks cannot be derived from declaration order.
		/// </summary>
		public const int DefaultMask = 1;
		public const int TransparentFXMask = 2;
		public const int Ignore_RaycastMask = 4;
		public const int WaterMask = 16;
		public const int UIMask = 32;
		public const int PlayerMask = 256;
		public const int EnemigesMask = 512;
		public const int TraseraMask = 1024;
		public const int BalasMask = 2048;
		public const int DecoradoMask = 4096;
		public const int EscenaPJMask = 8192;
		public const int PosicionMask = 16384;
		public const int ParticulasMask = 32768;
    }
    
    public static class SortingLayers
    {
        public const int Default = 0;
    }
    
    public static class Scenes
    {
        /// <summary>
        /// Play holds the scene index 0.
        /// </summary>
        public const int Play = 0;
    }
    
    /// <summary>
    /// Tags are matched as exact strings, so each value must equal its tag name character for
    /// character. ground is the only value in lowercase.
    /// </summary>
    public static class Tags
    {
        public const string Untagged = "Untagged";
        public const string Respawn = "Respawn";
        public const string Finish = "Finish";
        public const string EditorOnly = "EditorOnly";
        public const string MainCamera = "MainCamera";
        public const string Player = "Player";
        public const string GameController = "GameController";
        public const string Castigador = "Castigador";
        public const string Back = "Back";
        public const string Escen = "Escen";
        public const string Gema = "Gema";
        public const string Enemigo = "Enemigo";
        public const string Misil = "Misil";
        public const string GemaReward = "GemaReward";
        public const string Disparo = "Disparo";
        public const string AtaEne = "AtaEne";
        public const string EndBala = "EndBala";
        public const string EndGema = "EndGema";
        public const string Bosses = "Bosses";
        public const string Obstacle = "Obstacle";
        public const string Shield = "Shield";
        public const string DroneAma = "DroneAma";
        public const string DroneNara = "DroneNara";
        public const string HeroBullet = "HeroBullet";
        public const string GUN1 = "GUN1";
        public const string GUN2 = "GUN2";
        public const string GUN3 = "GUN3";
        public const string GUN4 = "GUN4";
        public const string ground = "ground";
        public const string Bullet = "Bullet";
    }			
}
