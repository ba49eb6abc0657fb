/*
 * Reads one XML element into a new T and hands it to a parent object. Read creates XmlPoco and
 * passes each attribute to ReadAttribute. It then stops at once for an empty element, or reads the
 * following nodes until an end tag. Child elements go to ReadChildElement, where subclasses can
 * start nested readers on the same XmlReader, and text is kept in Content. AssignToParent runs on
 * the empty tag or on the end tag, so the object reaches its parent only after its element has
 * been read.
 */
using System.Xml;

namespace LandXmlLib.Readers
{
    /// <summary>
    /// 基本Reader
    /// </summary>
    /// <typeparam name="T">XMLオブジェクト</typeparam>
    /// <typeparam name="TParent">親POCO</typeparam>
    internal abstract class BaseObjectReader<T, TParent> : IBaseObjectReader<T, TParent>, IBaseObjectReader<T>, IBaseObjectReader
        where T : new() where TParent : class
    {
        protected XmlReader Reader { get; }

        /// <summary>
        /// False when the current element's name differs from ObjectName. Also false when
        /// parentPoco was not a TParent, because the constructor's cast then leaves ParentPoco
        /// null. When false, Read returns without creating XmlPoco.
        /// </summary>
        protected virtual bool Readable => ParentPoco != null && Reader.Name == ObjectName;

        protected BaseObjectReader(XmlReader reader, object parentPoco)
        {
            Reader = reader;
            ParentPoco = parentPoco as TParent;
        }

        protected abstract string ObjectName { get; }

        protected internal abstract void AssignToParent();

        protected internal abstract void ReadAttribute(string attributeName, string attributeValue);

        public TParent ParentPoco { get; private set; }

        public T XmlPoco { get; private set; }

        protected string Content { get; private set; }

        public void Read()
        {
            if (!Readable)
            {
                return;
            }

            XmlPoco = new T();

            ReadAllAttributes();

            if (ReadEmptyElement())
            {
                return;
            }

            // If the input ends before an end tag is seen, the loop stops without calling
            // AssignToParent.
            while (Reader.Read())
            {
                if (InnerRead())
                    break;
            }
        }

        protected internal virtual bool InnerRead()
        {
            return ReadElement();
        }

        protected internal bool ReadElement()
        {
            switch (Reader.NodeType)
            {
                case XmlNodeType.Element:
                    ReadChildElement();
                    break;

                // The first end tag met at this level is taken as this element's own: the object
                // is assigned, and returning true ends the loop in Read.
                case XmlNodeType.EndElement:
                    AssignToParent();
                    return true;

                case XmlNodeType.Text:
                    if (!Reader.HasValue)
                        break;

                    // A later text node at this level replaces an earlier one.
                    Content = Reader.Value;
                    break;
            }

            return false;
        }


        protected internal virtual void ReadAllAttributes()
        {
            if (!Reader.HasAttributes)
            {
                return;
            }

            while (Reader.MoveToNextAttribute())
            {
                ReadAttribute(Reader.Name, Reader.Value);
            }

            // Returns from the last attribute to the element node, so ReadEmptyElement then tests
            // IsEmptyElement on the element itself.
            Reader.MoveToElement();
        }

        protected internal virtual bool ReadEmptyElement()
        {
            if (!Reader.IsEmptyElement)
            {
                return false;
            }

            AssignToParent();

            return true;
        }

        protected internal virtual void ReadChildElement()
        {
        }
    }
}
