/*
 * Pairs a target with a name so the pair can key dictionaries and sets through the nested
 * EqualityComparer. The class does not override Equals or GetHashCode itself, so without the
 * comparer keys compare by reference.
 */
using System.Collections.Generic;

namespace NationalInstruments.VeriStand.Contracts
{
    public class TargetNameKey
    {
        private string target;
        private string name;

        public TargetNameKey(string target, string element)
        {
            this.target = target;
            name = element;
        }

        public string Target
        {
            get
            {
                return target;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// Pass an instance to collections; Equals handles null strings through ==, but GetHashCode
        /// throws if either field is null.
        /// </summary>
        public class EqualityComparer : IEqualityComparer<TargetNameKey>
        {
            public bool Equals(TargetNameKey x, TargetNameKey y)
            {
                return x.target == y.target &&
                       x.name == y.name;
            }

            public int GetHashCode(TargetNameKey x)
            {
                // XOR is symmetric, so target "a" with name "b" hashes like target "b" with name
                // "a"; Equals still tells them apart.
                return x.name.GetHashCode() ^ x.target.GetHashCode();
            }
        }
    }
}
