// Stand-in for the Welririx.Core component/ORM framework (Welririx.Core.ServerApplication): creates this library's
// components by moniker (the full type name; interface IFoo names class Foo), invokes event handlers, and holds the
// framework's message texts. Settings and dates are in ServerApplication.Config.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;

namespace Welririx.Core
{
	public static partial class ServerApplication
	{
		private static readonly Dictionary<string, string> Messages = new Dictionary<string, string>
		{
			{ "Component_ErrorRequired", "{0} is required ({1})." },
			{ "Component_ErrorInvalidRecord", "{0} is not a valid record." },
			{ "Component_ErrorNotEffective", "{0} is not effective." },
			{ "Component_ErrorInvalidValue", "Invalid value for {0}: expected {1}, got '{2}'." }
		};

		[ThreadStatic]
		private static IAccessUser _defaultUser;

		public static string LocalString(string key, params string[] args)
		{
			string text;
			return Messages.TryGetValue(key, out text) ? string.Format(text, (args ?? new string[0]).Cast<object>().Concat(Enumerable.Repeat<object>("", 3)).ToArray()) : key;
		}

		public static Type FindType(string fullName)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
		}

		public static IComponent NewComponent(string moniker, IAccessUser user)
		{
			Type type = FindType(moniker);
			if (type == null)
				throw new ArgumentException("No component class for moniker " + moniker);
			object component = Activator.CreateInstance(type);
			if (component is Component)
				((Component)component).SetUser(user);
			else if (component is ComponentCollection)
				((ComponentCollection)component).SetUser(user);
			return (IComponent)component;
		}

		public static T NewComponent<T>(IAccessUser user)
		{
			Type type = typeof(T);
			string moniker = type.IsInterface && type.Name.StartsWith("I") ? type.Namespace + "." + type.Name.Substring(1) : type.FullName;
			return (T)(object)NewComponent(moniker, user);
		}

		/// <summary>Without a user the component works for the user whose transaction is open on this thread, else for the framework's own user.</summary>
		public static T NewComponent<T>()
		{
			if (_defaultUser == null)
				_defaultUser = new AccessUser("welririx");
			return NewComponent<T>(DataProvider.WorkingUser ?? _defaultUser);
		}

		public static T NewReadOnlyComponent<T>(IAccessUser user)
		{
			return NewComponent<T>(user);
		}

		/// <summary>Calls the method that the handler names (CLASSNAME.METHODNAME) with the arguments and hands back its return value.</summary>
		public static Result InvokeSpecificEvent(IEventHandler handler, IAccessUser user, out object returnValue, params object[] args)
		{
			returnValue = null;
			EventHandler row = handler as EventHandler;
			Type type = row == null ? null : FindType(row.ClassName);
			MethodInfo method = type == null ? null : type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
				.FirstOrDefault(m => m.Name == row.MethodName && m.GetParameters().Length == args.Length);
			if (method == null)
				return new Result(2037L, ResultSeverity.Error, "No method for event handler " + (handler == null ? "null" : handler.HandlerDisplayName) + ".");
			try
			{
				returnValue = method.Invoke(method.IsStatic ? null : Activator.CreateInstance(type), args);
				return Result.Success;
			}
			catch (TargetInvocationException e)
			{
				return new Result(2037L, ResultSeverity.Error, "Event handler " + handler.HandlerDisplayName + " failed: " + e.InnerException.Message, e.InnerException);
			}
		}
	}
}
