/*
 * Reads and writes named values kept as child elements of an XML file, matched by their name
 * attribute. Each call loads the file afresh, so nothing is cached between calls, and SetValue
 * saves the whole document back to the same path. Both methods report failure by returning
 * "ERROR:" plus the exception message instead of throwing, and return an empty string when they
 * succeed without a value to give back.
 */
using System;
using System.Xml;
using System.IO;

namespace NorreLix
{
    public class BaseTypeControler
    {
        public BaseTypeControler()
        {
        }
        #region public string RetrieveValue(string File, string Name)

        public string RetrieveValue(string File, string Name)
        {
            XmlDocument Doc=new XmlDocument();
            // A null resolver keeps Load from fetching external DTDs or entities.
            Doc.XmlResolver=null;
            string Result;

            try
            {
                Doc.Load(File);
                // Only two levels are searched: each top-level node of the document and its direct
                // children, so deeper elements are never matched.
                foreach(XmlNode Node in Doc)
                {
                    if(Node.HasChildNodes)
                    {
                        foreach(XmlNode SubNode in Node)
                        {
                            if(SubNode.Attributes["name"].Value==Name)
                            {
                                Result=SubNode.InnerText;
                                // The first matching element wins, even if later ones share the
                                // name.
                                return Result;
                            }
                        }
                    }
                }

                // A missing name returns the same empty string as a match whose text is empty, so
                // callers cannot tell the two apart.
                return "";
            }
            catch (Exception ex)
            {
                Result="ERROR:"+ex.Message;
                return Result;
            }
        }
        
        #endregion
        #region public string SetValue(string File, string Name, string Value)
        public string SetValue(string File, string Name, string Value)
        {
            XmlDocument Doc=new XmlDocument();
            Doc.XmlResolver=null;
            bool Found=false;
            string Result;

            try
            {

                Doc.Load(File);
                foreach(XmlNode Node in Doc)
                {
                    if(Node.HasChildNodes)
                    {
                        foreach(XmlNode SubNode in Node)
                        {
                            // There is no break, so every element with this name is updated and
                            // duplicates all get the new value.
                            if(SubNode.Attributes["name"].Value==Name)
                            {
                                SubNode.InnerText=Value;
                                Found=true;
                            }
                        }
                    }
                }

                if(!Found)
                {
                    // A missing name becomes a new <Type name="Name">Value</Type> element appended
                    // under the root element.
                    XmlElement el=Doc.CreateElement("Type");
                    XmlAttribute attr=Doc.CreateAttribute("name");
                    attr.Value=Name;
                    el.Attributes.Append(attr);
                    el.InnerText=Value;
                    Doc.DocumentElement.AppendChild(el);
                }

                Doc.Save(File);

                return "";

            }
            catch (Exception ex)
            {
                Result="ERROR:"+ex.Message;
                return Result;
            }

        }

        #endregion
    }
}
