// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and the Java plug-ins it reaches
// (the aid, icon ad, scoreboard and app-wall services, not rebuilt): each plug-in call is printed with its arguments.
using System;
using System.Linq;

namespace UnityEngine {

	public class AndroidJavaObject {
		protected string className;

		public AndroidJavaObject (string className) {
			this.className = className;
		}

		public override string ToString () {
			return className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {

		public AndroidJavaClass (string className) : base(className) { }

		public T GetStatic<T> (string fieldName) where T : AndroidJavaObject {
			return (T)new AndroidJavaObject(fieldName);
		}

		public void CallStatic (string methodName, params object[] args) {
			Console.WriteLine(className + "." + methodName + "("
			                  + string.Join(", ", args.Select(a => a is bool ? a.ToString().ToLower() : a.ToString())) + ")");
		}
	}
}
