/*
 * Carries a provider Guid fixed at construction, with Default as one shared instance. Equals is
 * not overridden, so two descriptors with the same Id are equal only when they are the same
 * object.
 */
using System;

namespace DRAREREX.BusinessLayer.Contracts.Map
{
    public class MapProviderDescriptor
    {
        /// <summary>
        /// The provider of a new map.
        /// </summary>
        public static readonly MapProviderDescriptor Default =
            new MapProviderDescriptor(new Guid("6f1c9a52-3d4e-4b8a-9c21-5e7d80a4b3f6"));

        public MapProviderDescriptor(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }
    }
}
