/*
 * Holds the game's saved progress: twelve integer fields for each of three slots (upgrade levels,
 * level, magnet and ship choice), three ship names, and three values shared by all slots
 * (first-play counter, money and score). Each public static property forwards its getter and
 * setter straight to one private readonly CloudPrefs wrapper, with no checks, clamping or caching
 * in between. Integer values merge under Highest and the three names under Latest. A caller picks
 * a slot by choosing the property with the matching suffix, since nothing here maps a slot number
 * to a property. This class makes no save or sync calls of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

namespace CloudOnce
{
    /// <summary>
    /// Save data for three ship slots, kept by CloudOnce. Each field wraps one stored key. Only the
    /// key string identifies the saved value, so renaming a key leaves existing saves behind under
    /// the old key, while renaming the property is harmless. Keys must stay unique across the
    /// class: two wrappers on one key would share and overwrite a single stored value. Properties
    /// with no suffix belong to slot 1, suffix 2 to slot 2 and suffix 3 to slot 3; every slot holds
    /// the same set of fields.
    /// </summary>
    public static class CloudVariables
    {

        /// <summary>
        /// Highest means the larger number wins whenever local and cloud copies are merged. A
        /// decrease written here therefore lasts only until a copy holding a larger value is merged
        /// in. For example, local 2 and cloud 5 merge to 5.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_firstplay = new CloudPrefs.CloudInt(key: "firstplay", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Adds nothing beyond forwarding to s_firstplay. Any rule on how this counter may change
        /// is left to the caller.
        /// </summary>
        public static int firstplay
        {
            get
            {
                // Before anything has been stored under "firstplay", this returns the wrapper's
                // default of 0.
                return s_firstplay.Value;
            }
            set
            {
                // Stores whatever int it is given. The class runs no range check, so a negative
                // value is written as is.
                s_firstplay.Value = value;
            }
        }
        /// <summary>
        /// First of the slot 1 upgrade levels. Each level is a plain int that starts at 0 on a
        /// fresh save. The same names with suffix 2 or 3 hold the other slots' values.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_basicShoot = new CloudPrefs.CloudInt(key: "basicShoot", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 1 only. Slot 2 and slot 3 read basicShoot2 and basicShoot3, which live under
        /// separate keys.
        /// </summary>
        public static int basicShoot
        {
            get
            {
                return s_basicShoot.Value;
            }
            set
            {
                s_basicShoot.Value = value;
            }
        }
        /// <summary>
        /// Every key in this class matches its property's name minus the s_ prefix. Keeping the two
        /// matched makes it easy to find a stored key, but stored data depends only on the key
        /// string.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_doubleShoot = new CloudPrefs.CloudInt(key: "doubleShoot", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        public static int doubleShoot
        {
            get
            {
                return s_doubleShoot.Value;
            }
            set
            {
                s_doubleShoot.Value = value;
            }
        }
        /// <summary>
        /// Follows the same field-and-property pattern as basicShoot: a readonly wrapper whose
        /// reference never changes, while its Value is what reads and writes touch.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_diagonalShoot = new CloudPrefs.CloudInt(key: "diagonalShoot", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        public static int diagonalShoot
        {
            get
            {
                return s_diagonalShoot.Value;
            }
            set
            {
                s_diagonalShoot.Value = value;
            }
        }
        /// <summary>
        /// Under Highest an upgrade level can only climb through a merge. For example, local 4 and
        /// cloud 2 merge to 4, and local 1 and cloud 3 merge to 3.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_quadShoot = new CloudPrefs.CloudInt(key: "quadShoot", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        public static int quadShoot
        {
            get
            {
                return s_quadShoot.Value;
            }
            set
            {
                s_quadShoot.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_droneMisil = new CloudPrefs.CloudInt(key: "droneMisil", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Forwards to s_droneMisil. Like the other upgrade properties, it leaves any limit on the
        /// level to the caller.
        /// </summary>
        public static int droneMisil
        {
            get
            {
                return s_droneMisil.Value;
            }
            set
            {
                s_droneMisil.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_droneShoot = new CloudPrefs.CloudInt(key: "droneShoot", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        public static int droneShoot
        {
            get
            {
                return s_droneShoot.Value;
            }
            set
            {
                s_droneShoot.Value = value;
            }
        }
        /// <summary>
        /// Slot 1 gxMisil level, defaulting to 0 like the other upgrades in this block.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_gxMisil = new CloudPrefs.CloudInt(key: "gxMisil", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        public static int gxMisil
        {
            get
            {
                return s_gxMisil.Value;
            }
            set
            {
                s_gxMisil.Value = value;
            }
        }
        /// <summary>
        /// Slot 1 gxSpecial level. It has the same Highest merge and the same 0 default as the rest
        /// of the block.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_gxSpecial = new CloudPrefs.CloudInt(key: "gxSpecial", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        public static int gxSpecial
        {
            get
            {
                return s_gxSpecial.Value;
            }
            set
            {
                s_gxSpecial.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_shieldN2 = new CloudPrefs.CloudInt(key: "shieldN2", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// The slot 1 property for key shieldN2. The 2 here is part of the base name, not a slot
        /// suffix.
        /// </summary>
        public static int shieldN2
        {
            get
            {
                return s_shieldN2.Value;
            }
            set
            {
                s_shieldN2.Value = value;
            }
        }
        /// <summary>
        /// Held once, not per slot, so all three slots draw on the same amount. It uses Highest
        /// like every other number here, so after a merge it takes the larger of the two copies.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_dinero = new CloudPrefs.CloudInt(key: "dinero", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Spending money lowers this value only locally until a merge. For example, a local 300
        /// after spending from 500, merged with a cloud copy still holding 500, comes back as 500.
        /// </summary>
        public static int dinero
        {
            get
            {
                // Returns the one shared amount. Reading it from any slot's screen gives the same
                // number.
                return s_dinero.Value;
            }
            set
            {
                // Writes the new total straight to the wrapper. The caller must compute the total,
                // since this setter does no adding or subtracting.
                s_dinero.Value = value;
            }
        }
        /// <summary>
        /// Slot 1 level. It starts at 1 on a fresh save, not at 0.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_nivel = new CloudPrefs.CloudInt(key: "nivel", persistenceType: Internal.PersistenceType.Highest, defaultValue: 1);
        /// <summary>
        /// Returns 1 until a value is written. Code that treats 0 as unset would never see 0 here
        /// on a fresh save.
        /// </summary>
        public static int nivel
        {
            get
            {
                return s_nivel.Value;
            }
            set
            {
                s_nivel.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_magnet = new CloudPrefs.CloudInt(key: "magnet", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 1 magnet level, starting at 0, in contrast to nivel, which starts at 1.
        /// </summary>
        public static int magnet
        {
            get
            {
                return s_magnet.Value;
            }
            set
            {
                s_magnet.Value = value;
            }
        }
        /// <summary>
        /// Stored score, held once for all slots. Under Highest a merge keeps the best score. For
        /// example, local 1200 and cloud 900 merge to 1200.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_miscore = new CloudPrefs.CloudInt(key: "miscore", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        public static int miscore
        {
            get
            {
                return s_miscore.Value;
            }
            // The setter does not compare the new value with the old score. Writing 500 over a
            // stored 1200 replaces it locally, so a caller wanting best-score-only behaviour must
            // compare before setting.
            set
            {
                s_miscore.Value = value;
            }
        }
        /// <summary>
        /// Ship choice for slot 1, stored as an int and defaulting to 0. Under Highest a merge
        /// keeps the larger index rather than the most recent pick.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_nave = new CloudPrefs.CloudInt(key: "nave", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Because nave merges under Highest, choosing ship 0 on one device while another holds
        /// ship 2 ends with 2 after a merge.
        /// </summary>
        public static int nave
        {
            get
            {
                // Returns the stored index or 0. No check here ties the index to any real list of
                // ships.
                return s_nave.Value;
            }
            set
            {
                s_nave.Value = value;
            }
        }
        /// <summary>
        /// Slot 2 block. It repeats the slot 1 fields with suffix 2, and each field has its own
        /// key, so slot 2 never reads slot 1 data.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_basicShoot2 = new CloudPrefs.CloudInt(key: "basicShoot2", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// The first property of the slot 2 block. It reads and writes only key "basicShoot2".
        /// </summary>
        public static int basicShoot2
        {
            get
            {
                return s_basicShoot2.Value;
            }
            set
            {
                s_basicShoot2.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_doubleShoot2 = new CloudPrefs.CloudInt(key: "doubleShoot2", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 2 counterpart of doubleShoot, under its own key "doubleShoot2".
        /// </summary>
        public static int doubleShoot2
        {
            get
            {
                return s_doubleShoot2.Value;
            }
            set
            {
                s_doubleShoot2.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_diagonalShoot2 = new CloudPrefs.CloudInt(key: "diagonalShoot2", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 2 counterpart of diagonalShoot, defaulting to 0.
        /// </summary>
        public static int diagonalShoot2
        {
            get
            {
                return s_diagonalShoot2.Value;
            }
            set
            {
                s_diagonalShoot2.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_quadShoot2 = new CloudPrefs.CloudInt(key: "quadShoot2", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 2 counterpart of quadShoot. It merges under Highest exactly as slot 1 does.
        /// </summary>
        public static int quadShoot2
        {
            get
            {
                return s_quadShoot2.Value;
            }
            set
            {
                s_quadShoot2.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_droneMisil2 = new CloudPrefs.CloudInt(key: "droneMisil2", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 2 counterpart of droneMisil.
        /// </summary>
        public static int droneMisil2
        {
            get
            {
                return s_droneMisil2.Value;
            }
            set
            {
                s_droneMisil2.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_droneShoot2 = new CloudPrefs.CloudInt(key: "droneShoot2", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 2 counterpart of droneShoot.
        /// </summary>
        public static int droneShoot2
        {
            get
            {
                return s_droneShoot2.Value;
            }
            set
            {
                s_droneShoot2.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_gxMisil2 = new CloudPrefs.CloudInt(key: "gxMisil2", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 2 counterpart of gxMisil.
        /// </summary>
        public static int gxMisil2
        {
            get
            {
                return s_gxMisil2.Value;
            }
            set
            {
                s_gxMisil2.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_gxSpecial2 = new CloudPrefs.CloudInt(key: "gxSpecial2", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 2 counterpart of gxSpecial.
        /// </summary>
        public static int gxSpecial2
        {
            get
            {
                return s_gxSpecial2.Value;
            }
            set
            {
                s_gxSpecial2.Value = value;
            }
        }
        /// <summary>
        /// The key is shieldN2 with the slot suffix 2 added. It is not a separate shield counter.
        /// Likewise, shieldN23 is shieldN2 for slot 3.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_shieldN22 = new CloudPrefs.CloudInt(key: "shieldN22", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Exposes slot 2's value for the shieldN2 field.
        /// </summary>
        public static int shieldN22
        {
            get
            {
                return s_shieldN22.Value;
            }
            set
            {
                s_shieldN22.Value = value;
            }
        }
        /// <summary>
        /// Slot 2 level, which also starts at 1 on a fresh save.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_nivel2 = new CloudPrefs.CloudInt(key: "nivel2", persistenceType: Internal.PersistenceType.Highest, defaultValue: 1);
        /// <summary>
        /// Returns 1 until slot 2 has a level written, the same starting value as slots 1 and 3.
        /// </summary>
        public static int nivel2
        {
            get
            {
                return s_nivel2.Value;
            }
            set
            {
                s_nivel2.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_magnet2 = new CloudPrefs.CloudInt(key: "magnet2", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 2 magnet level, starting at 0.
        /// </summary>
        public static int magnet2
        {
            get
            {
                return s_magnet2.Value;
            }
            set
            {
                s_magnet2.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_nave2 = new CloudPrefs.CloudInt(key: "nave2", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 2 ship index. Like nave, a merge keeps the larger index, not the latest pick.
        /// </summary>
        public static int nave2
        {
            get
            {
                return s_nave2.Value;
            }
            set
            {
                s_nave2.Value = value;
            }
        }
        /// <summary>
        /// Slot 3 block. It repeats the slot 1 fields with suffix 3.
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_basicShoot3 = new CloudPrefs.CloudInt(key: "basicShoot3", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// The first property of the slot 3 block. It uses key "basicShoot3" and is independent of
        /// the slots 1 and 2 values.
        /// </summary>
        public static int basicShoot3
        {
            get
            {
                return s_basicShoot3.Value;
            }
            set
            {
                s_basicShoot3.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_doubleShoot3 = new CloudPrefs.CloudInt(key: "doubleShoot3", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 3 counterpart of doubleShoot.
        /// </summary>
        public static int doubleShoot3
        {
            get
            {
                return s_doubleShoot3.Value;
            }
            set
            {
                s_doubleShoot3.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_diagonalShoot3 = new CloudPrefs.CloudInt(key: "diagonalShoot3", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 3 counterpart of diagonalShoot.
        /// </summary>
        public static int diagonalShoot3
        {
            get
            {
                return s_diagonalShoot3.Value;
            }
            set
            {
                s_diagonalShoot3.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_quadShoot3 = new CloudPrefs.CloudInt(key: "quadShoot3", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 3 counterpart of quadShoot.
        /// </summary>
        public static int quadShoot3
        {
            get
            {
                return s_quadShoot3.Value;
            }
            set
            {
                s_quadShoot3.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_droneMisil3 = new CloudPrefs.CloudInt(key: "droneMisil3", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 3 counterpart of droneMisil.
        /// </summary>
        public static int droneMisil3
        {
            get
            {
                return s_droneMisil3.Value;
            }
            set
            {
                s_droneMisil3.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_droneShoot3 = new CloudPrefs.CloudInt(key: "droneShoot3", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 3 counterpart of droneShoot.
        /// </summary>
        public static int droneShoot3
        {
            get
            {
                return s_droneShoot3.Value;
            }
            set
            {
                s_droneShoot3.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_gxMisil3 = new CloudPrefs.CloudInt(key: "gxMisil3", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 3 counterpart of gxMisil.
        /// </summary>
        public static int gxMisil3
        {
            get
            {
                return s_gxMisil3.Value;
            }
            set
            {
                s_gxMisil3.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_gxSpecial3 = new CloudPrefs.CloudInt(key: "gxSpecial3", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 3 counterpart of gxSpecial.
        /// </summary>
        public static int gxSpecial3
        {
            get
            {
                return s_gxSpecial3.Value;
            }
            set
            {
                s_gxSpecial3.Value = value;
            }
        }
        /// <summary>
        /// The slot 3 value for the shieldN2 field. Its key is "shieldN23".
        /// </summary>
        private static readonly CloudPrefs.CloudInt s_shieldN23 = new CloudPrefs.CloudInt(key: "shieldN23", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        public static int shieldN23
        {
            get
            {
                return s_shieldN23.Value;
            }
            set
            {
                s_shieldN23.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_nivel3 = new CloudPrefs.CloudInt(key: "nivel3", persistenceType: Internal.PersistenceType.Highest, defaultValue: 1);
        /// <summary>
        /// Returns 1 until a level is written for slot 3.
        /// </summary>
        public static int nivel3
        {
            get
            {
                return s_nivel3.Value;
            }
            set
            {
                s_nivel3.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_magnet3 = new CloudPrefs.CloudInt(key: "magnet3", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 3 magnet level, starting at 0.
        /// </summary>
        public static int magnet3
        {
            get
            {
                return s_magnet3.Value;
            }
            set
            {
                s_magnet3.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudInt s_nave3 = new CloudPrefs.CloudInt(key: "nave3", persistenceType: Internal.PersistenceType.Highest, defaultValue: 0);
        /// <summary>
        /// Slot 3 ship index, merged under Highest like nave and nave2.
        /// </summary>
        public static int nave3
        {
            get
            {
                return s_nave3.Value;
            }
            set
            {
                s_nave3.Value = value;
            }
        }
        /// <summary>
        /// Ship names use Latest, so the most recent write wins on merge, not any comparison of
        /// values. Until a name is written, reads return the default text "Empty".
        /// </summary>
        private static readonly CloudPrefs.CloudString s_navename1 = new CloudPrefs.CloudString(key: "navename1", persistenceType: Internal.PersistenceType.Latest, defaultValue: "Empty");
        /// <summary>
        /// Unlike the other slot 1 properties, the slot 1 name carries the suffix 1, so slot 1 is
        /// navename1 here but plain nave for the ship index.
        /// </summary>
        public static string navename1 {
            get
            {
                // An unwritten slot reads as the text "Empty", not null. Writing "Empty" yourself
                // therefore cannot be told apart from never naming the slot.
                return s_navename1.Value;
            }
            set
            {
                // Writes the name as given. Under Latest, a newer write from either device
                // replaces an older one regardless of text, so renaming on one device and then an
                // older rename on another keeps the newer.
                s_navename1.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudString s_navename2 = new CloudPrefs.CloudString(key: "navename2", persistenceType: Internal.PersistenceType.Latest, defaultValue: "Empty");
        /// <summary>
        /// Slot 2 name. It uses the same "Empty" default and the same Latest merge as navename1.
        /// </summary>
        public static string navename2
        {
            get
            {
                return s_navename2.Value;
            }
            set
            {
                s_navename2.Value = value;
            }
        }
        private static readonly CloudPrefs.CloudString s_navename3 = new CloudPrefs.CloudString(key: "navename3", persistenceType: Internal.PersistenceType.Latest, defaultValue: "Empty");
        /// <summary>
        /// Slot 3 name. Its key is "navename3", the last of the 42 keys in this class.
        /// </summary>
        public static string navename3
        {
            get
            {
                return s_navename3.Value;
            }
            set
            {
                s_navename3.Value = value;
            }
        }


    }
}
