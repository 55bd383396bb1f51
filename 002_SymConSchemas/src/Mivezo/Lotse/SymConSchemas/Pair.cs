/*
 * Generic pair of two values that are set once in the constructor, with value-based equality and
 * hashing so pairs can be compared and used as dictionary keys.
 */
namespace Mivezo.Lotse.SymConSchemas {
    using System;

    /// <summary>
    /// An immutable pair of two values.
    /// </summary>
    public class Pair<X, Y> {

        private X first;

        private Y second;

        public Pair(X first, Y second) {
            this.first = first;
            this.second = second;
        }

        /// <summary>
        /// Returns the first element of the pair.
        /// </summary>
        public X First {
            get { return this.first; }
        }

        /// <summary>
        /// Returns the second element of the pair.
        /// </summary>
        public Y Second {
            get { return this.second; }
        }

        /// <summary>
        /// Two pairs are equal when both elements match, and two null elements count as a match; a
        /// pair with different type arguments fails the cast and yields false.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null) {
                return false;
            }
            if (ReferenceEquals(obj, this)) {
                return true;
            }
            Pair<X, Y> other = obj as Pair<X, Y>;
            if (other == null) {
                return false;
            }
            bool firstMatches = (this.First == null && other.First == null)
                || (this.First != null && this.First.Equals(other.First));
            if (!firstMatches) {
                return false;
            }
            if (this.Second == null && other.Second == null) {
                return true;
            }
            return this.Second != null && this.Second.Equals(other.Second);
        }

        /// <summary>
        /// The hash adds the two element hashes, with a null element adding nothing, so swapped
        /// pairs such as ("a","b") and ("b","a") get the same hash but are still unequal under
        /// Equals.
        /// </summary>
        public override int GetHashCode() {
            int hash = 0;
            if (this.First != null) {
                hash += this.First.GetHashCode();
            }
            if (this.Second != null) {
                hash += this.Second.GetHashCode();
            }
            return hash;
        }
    }
}
