// Stand-in for Java.Interop.JniPeerMembers and JniType (Java.Interop.dll): the table through which generated
// bindings reach a Java class's constructors and methods. There is no Java VM on this machine: looking a class
// up gives no reference, and every call into Java throws NotSupportedException (the bindings run on a phone only).
using System;

namespace Java.Interop
{
	public sealed class JniType
	{
		internal JniType (string name)
		{
			Name = name;
		}

		public string Name { get; }

		public JniObjectReference PeerReference {
			get { return default (JniObjectReference); }
		}
	}

	public class JniPeerMembers
	{
		/// <summary>
		/// A null name or type is kept as given here, where Java.Interop's constructor throws
		/// ArgumentNullException. In this stub the name shows up only in the text of the
		/// NotSupportedException that NoJavaVM builds.
		/// </summary>
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }

		internal Exception NoJavaVM (string member)
		{
			return new NotSupportedException ($"No Java VM here: {JniPeerTypeName}.{member} runs on an Android device only.");
		}

		public sealed class JniInstanceMethods
		{
			readonly JniPeerMembers members;

			internal JniInstanceMethods (JniPeerMembers members)
			{
				this.members = members;
			}

			public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				throw members.NoJavaVM ("<init>" + constructorSignature);
			}

			public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
			{
				throw members.NoJavaVM ("<init>" + constructorSignature);
			}

			public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				throw members.NoJavaVM (encodedMember);
			}

			public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				throw members.NoJavaVM (encodedMember);
			}

			public unsafe double InvokeAbstractDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				throw members.NoJavaVM (encodedMember);
			}

			public unsafe int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				throw members.NoJavaVM (encodedMember);
			}

			public unsafe int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				throw members.NoJavaVM (encodedMember);
			}
		}

		public sealed class JniStaticMethods
		{
			readonly JniPeerMembers members;

			internal JniStaticMethods (JniPeerMembers members)
			{
				this.members = members;
			}

			public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
			{
				throw members.NoJavaVM (encodedMember);
			}
		}
	}
}
