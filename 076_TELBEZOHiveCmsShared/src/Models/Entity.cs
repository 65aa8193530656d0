/*
 * Base type that compares and hashes by Id only, so any two Entity instances with equal Ids are
 * equal, even of different subclasses.
 */
using System;

namespace TELBEZO.Hive.Cms.Shared.Models
{
    public abstract class Entity
    {
        public Guid Id { get; set; }

        public Entity() { }
        public Entity(Guid id)
        {
            Id = id;
        }

        public override bool Equals(object obj)
        {
            return obj is Entity entity && entity.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }
}
