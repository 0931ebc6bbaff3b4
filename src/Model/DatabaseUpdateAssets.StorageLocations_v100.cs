/*
 * Adds a group location HB01 under rootLocation with two transistor child locations and saves them
 * together.
 */
using System.Collections.Generic;

namespace MyParts.Model
{
    public partial class DatabaseUpdateAssets
    {
        /// <summary>
        /// rootLocation must be set before this runs, since HB01 is parented to it.
        /// </summary>
        private static void AddStorageLocations_v100( DatabaseContext context)
        {
            IList<StorageLocation> storageLocations = new List<StorageLocation>();
            StorageLocation storageHB01 = new StorageLocation { ParentLocation = rootLocation, IsGroup = true, Name = "HB01", Description = "Hobby Box 01" };
            storageLocations.Add(storageHB01);
            // Stored in the class-level storageNPN, not a local, so it stays reachable after this
            // method returns.
            storageNPN = new StorageLocation { ParentLocation = storageHB01, Name = "BC NPN", Description = "Hobby Box 01 - BC NPN Bipolar transistors" };
            storageLocations.Add(storageNPN);
            StorageLocation storagePNP = new StorageLocation { ParentLocation = storageHB01, Name = "BC PNP", Description = "Hobby Box 01 - BC PNP Bipolar transistors" };
            storageLocations.Add(storagePNP);
            // All three locations are written in a single SaveChanges call.
            context.StorageLocations.AddRange(storageLocations);
            context.SaveChanges();
        }
    }
}
