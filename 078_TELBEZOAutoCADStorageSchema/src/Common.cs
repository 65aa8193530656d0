using System;
using TELBEZO.AutoCAD.Storage.Models;

namespace TELBEZO.AutoCAD.Storage
{
    public static class Common
    {
        /// <summary>
        /// The storage bag of an add-in, named by the add-in; a blank name is refused.
        /// </summary>
        public static StorageBag GetStorageBag(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ArgumentException("A storage bag needs a name.", nameof(name));
            }

            return new StorageBag(name.Trim());
        }
    }
}
