using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DorriRo.Core.UtilityMethod
{
    public class ObjectHelper
    {
        /// <summary>
        /// 通过反射复制对象的公共字段和可写属性
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object CopyObject(object obj)
        {
            // Deep copy by reflection over public instance fields and public properties that can be
            // set; static members and constants are left alone.
            // The type needs a public parameterless constructor, because Activator.CreateInstance
            // is used. The object graph must be acyclic, since a reference back to an ancestor
            // makes the recursion run without end.
            object result = null;
            if (obj == null)
            {
                return result;
            }
            Type objType = obj.GetType();
            if (objType.IsValueType)
            {
                // A boxed value type is returned as the same object; unboxing it gives the caller
                // a separate copy.
                result = obj;
            }
            else
            {
                result = Activator.CreateInstance(objType);
                MemberInfo[] objMembers = obj.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance);
                foreach (MemberInfo item in objMembers)
                {
                    if (item.MemberType == MemberTypes.Field)
                    {
                        FieldInfo field = (FieldInfo)item;
                        object objField = field.GetValue(obj);
                        // ICloneable members use their own Clone, so arrays get a shallow copy and
                        // strings keep the same instance.
                        if (objField is ICloneable)
                        {
                            field.SetValue(result, (objField as ICloneable).Clone());
                        }
                        else
                        {
                            field.SetValue(result, CopyObject(objField));
                        }
                    }
                    else if (item.MemberType == MemberTypes.Property)
                    {
                        PropertyInfo myProperty = (PropertyInfo)item;
                        // Properties with no public setter, and indexers such as a list's items, are
                        // skipped and keep the values the constructor gave them.
                        MethodInfo info = myProperty.GetSetMethod(false);
                        if (info != null && myProperty.GetIndexParameters().Length == 0)
                        {
                            object objProperty = myProperty.GetValue(obj, null);
                            if (objProperty is ICloneable)
                            {
                                myProperty.SetValue(result, (objProperty as ICloneable).Clone(), null);
                            }
                            else
                            {
                                myProperty.SetValue(result, CopyObject(objProperty), null);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 通过序列化对象类来克隆对象
        /// 被克隆的类必须在类声明前标注 [Serializable]
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static object CloneObject(object obj)
        {
            if (obj == null)
            {
                return null;
            }
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The runtime type is used, so a derived object clones as itself; derived types
                // nested inside it must still be known to DataContractSerializer.
                DataContractSerializer serializer = new DataContractSerializer(obj.GetType());
                serializer.WriteObject(memoryStream, obj);
                memoryStream.Seek(0, SeekOrigin.Begin);
                return serializer.ReadObject(memoryStream);
            }
        }

        /// <summary>
        /// 通过XmlSerializer类克隆对象，需要知道对象类型
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="obj">对象</param>
        /// <returns></returns>
        public static T Clone<T>(T obj)
        {
            T result = default(T);
            if (obj != null)
            {
                // Only the public read/write members of T are serialized. An object whose runtime
                // type differs from T fails to serialize unless XmlSerializer is told about that
                // type.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                MemoryStream memoryStream = new MemoryStream();
                xmlSerializer.Serialize(memoryStream, obj);
                memoryStream.Seek(0, SeekOrigin.Begin);
                result = (T)xmlSerializer.Deserialize(memoryStream);
            }

            return result;
        }
        public static object GetFieldValue(string fieldName, object obj)
        {
            try
            {
                // Reads a public property, not a field. A null obj, an unknown name or a getter
                // that throws all return null.
                return obj.GetType().GetProperty(fieldName).GetValue(obj, null);
            }
            catch
            {
                return null;
            }
        }
    }

}
