/*
 * Reflection helpers: one reads the access level from a property's ConfigurableAttribute, the
 * other returns the member name from a lambda such as () => AdapterId.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace AlgoI2C
{
	public class ConfAccess
	{
		#region
		/// <summary>
		/// Returns Hidden when no attribute of exactly that type is present; name must match a
		/// public property of callingClass's runtime type, or the lookup dereferences null.
		/// </summary>
		public static DataIO.Viper.DriverInterface.Driver.ConfigurationAccess GetConfigurationAccess(string name, object callingClass)
		{

			var currentProperty = callingClass.GetType()
					   .GetProperties()
					   .Where(x => x.Name == name)
					   .FirstOrDefault();

			var attributes = currentProperty.GetCustomAttributes(true);
			var attribute = attributes
				.Where(x => x.GetType()
				== typeof(DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute))
				.FirstOrDefault() as DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute;

			if (attribute != null)
			{
				return attribute.Access;
			}
			else
			{
				return DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.Hidden;
			}
		}

		public static string GetVariableName<T>(Expression<Func<T>> expr)
		{
			return ((MemberExpression)expr.Body).Member.Name;
		}
		#endregion
	}
}
