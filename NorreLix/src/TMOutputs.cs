using System;
using System.Collections;

namespace NorreLix
{
    /// <summary>
    /// Typed list of TMOutput entries over CollectionBase, so only the methods below add a typed
    /// view; the base still accepts any object through IList.
    /// </summary>
    public class TMOutputs : System.Collections.CollectionBase
    {	
        public void Add(TMOutput Field)
        {			
            List.Add(Field);
        }

        public void Remove(int index)
        {
            // Check to see if there is a field at the supplied index.
            if (index > Count - 1 || index < 0)
            {
                ApplicationException ex =
                    new ApplicationException("Field error:Remove Index not valid!");
                ex.Source = "FPException";
                throw ex;
            }
            else
            {
                List.RemoveAt(index);
            }
        }

        /// <summary>
        /// No range check here, so a bad index throws the underlying list exception.
        /// </summary>
        public TMOutput Item(int Index)
        {
            // The appropriate item is retrieved from the List object and
            // explicitly cast to the TMOutput type, then returned to the
            // caller.
            return (TMOutput) List[Index];
        }
    }
}
