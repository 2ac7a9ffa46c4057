using System;
using System.Collections;

namespace NorreLix
{
    /// <summary>
    /// Typed list of TMField in insertion order. Indexes of later elements shift down by one after
    /// a removal.
    /// </summary>
    public class TMFields : CollectionBase
    {
        /// <summary>
        /// Adds elements to the collection
        /// </summary>
        /// <param name="Field"></param>
        public void Add(TMField Field)
        {
            base.List.Add(Field);
        }
        /// <summary>
        /// Removes elements from the collection
        /// </summary>
        /// <param name="index"></param>
        public void Remove(int index)
        {
            // Negative or past-the-end indexes raise ApplicationException with Source
            // "FPException", the same as TMField errors.
            if (index > this.Count - 1 || index < 0)
            {
                ApplicationException estEx = new ApplicationException("Field error:Remove Index not valid!");
                estEx.Source = "FPException";
                throw estEx;
            }
            base.List.RemoveAt(index);

        }
        /// <summary>
        /// Returns specified element from the collection
        /// </summary>
        /// <param name="Index"></param>
        /// <returns></returns>
        public TMField Item(int Index)
        {
            return (TMField)List[Index];
        }
        /// <summary>
        /// Clears the collection
        /// </summary>
        public void Item()
        {
            // This parameterless overload empties the collection instead of returning an element.
            List.Clear();
        }
    }
}
