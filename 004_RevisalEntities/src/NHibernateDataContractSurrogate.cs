/*
 * Hooks into data-contract deserialization so that objects of types accepted by
 * Utils.EsteNomenclator are swapped for the matching entity held by the session helper. Every
 * other object is left as read. Serialization passes types and objects through unchanged, and the
 * schema import and export hooks return null, nothing or their input.
 */
using System;
using System.CodeDom;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
namespace Revisal.Entities
{
	public class NHibernateDataContractSurrogate  : IDataContractSurrogate
	{
		private ISessionHelper helper;
		
		public NHibernateDataContractSurrogate(ISessionHelper helper)
		{
			this.helper = helper;
		}
		
		public Type GetDataContractType(Type type)
		{
			return type;
		}
		
		public object GetObjectToSerialize(object obj, Type targetType)
		{
			return obj;
		}
		
		/// <summary>
		/// Objects marked IAlreadyValid are kept as read, and when the helper finds no entity in
		/// the session the deserialized object itself is returned.
		/// </summary>
		public object GetDeserializedObject(object obj, Type targetType)
		{
			if (!Utils.EsteNomenclator(targetType))
				return obj;
			
			if (obj is IAlreadyValid)
				return obj;
			
			var fromSession = helper.GetEntityInSession(obj);
			if (fromSession != null)
				return fromSession;
			
			return obj;
		}

		#region Nu implementate

		public object GetCustomDataToExport(MemberInfo memberInfo, Type dataContractType)
		{
			return null;
		}
		
		public object GetCustomDataToExport(Type clrType, Type dataContractType)
		{
			return null;
		}
		
		public void GetKnownCustomDataTypes(Collection<Type> customDataTypes)
		{
		}
		
		public Type GetReferencedTypeOnImport(string typeName, string typeNamespace, object customData)
		{
			return null;
		}
		
		public CodeTypeDeclaration ProcessImportedType(CodeTypeDeclaration typeDeclaration, CodeCompileUnit compileUnit)
		{
			return typeDeclaration;
		}
		
		# endregion
	}
}
