/*
 * Mutable settings object for one output entry: input name, index and function text, output name
 * and index, literal text and a constant flag. Fields start as empty strings, zero and false, so a
 * freshly created object returns no nulls.
 */
using System;

namespace NorreLix
{
    public class TMOutput
    {
        string strName="";
        string strText="";
        string strINFieldFunction="";
        string strOutFieldName="";
        int intInFieldInd=0;
        int intOutFieldInd=0;
        bool boolConstant=false;

        /// <summary>
        /// Index and INFieldInd both read and write intInFieldInd, so setting either one changes
        /// the other.
        /// </summary>
        public int Index
        {
            get
            {
                return intInFieldInd;
            }
            set
            {
                intInFieldInd = value;
            }
        }

        /// <summary>
        /// Constant only stores the flag; nothing here ties it to Text or to the index fields.
        /// </summary>
        public bool Constant
        {
            get
            {
                return boolConstant;
            }
            set
            {
                boolConstant = value;
            }
        }

        /// <summary>
        /// INFieldName is backed by strName.
        /// </summary>
        public string INFieldName 
        {
            get 
            {
                return strName;
            }
            set 
            {
                strName = value;
            }
        }

        public int INFieldInd
        {
            get 
            {
                return intInFieldInd;
            }
            set 
            {
                intInFieldInd = value;
            }
        }

        public string INFieldFunction
        {
            get 
            {
                return strINFieldFunction;
            }
            set 
            {
                strINFieldFunction = value;
            }
        }

        public string OutFieldName 
        {
            get 
            {
                return strOutFieldName;
            }
            set 
            {
                strOutFieldName = value;
            }
        }

        /// <summary>
        /// OutFieldInd has its own field, separate from the shared input index.
        /// </summary>
        public int OutFieldInd
        {
            get 
            {
                return intOutFieldInd;
            }
            set 
            {
                intOutFieldInd = value;
            }
        }

        public string Text
        {
            get 
            {
                return strText;
            }
            set 
            {
                strText = value;
            }
        }

    }
}
