/*
 * Adds a validator to the base reader for objects whose parent is an IList. ValidatedRead stores
 * the validator before reading, so ReadChildElement overrides can pass it to the nested readers
 * they create.
 */
using System.Collections;
using System.Xml;

namespace LandXmlLib.Readers
{
    /// <summary>
    /// 基本Reader（バリデータ有）
    /// </summary>
    /// <typeparam name="T">XMLオブジェクト</typeparam>
    internal abstract class BaseValidatableObjectReader<T> : BaseObjectReader<T, IList>, IValidatableReader
        where T : new()
    {
        protected IReaderValidator Validator;

        protected BaseValidatableObjectReader(XmlReader reader, object parentPoco) : base(reader, parentPoco)
        {
        }

        /// <summary>
        /// バリデータの登録
        /// </summary>
        /// <param name="validator"></param>
        public void ValidatedRead(IReaderValidator validator)
        {
            // Must be set before Read runs; calling Read directly leaves Validator null.
            this.Validator = validator;
            Read();
        }
    }
}
