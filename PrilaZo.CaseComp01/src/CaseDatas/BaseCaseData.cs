/*
 * Stores the layout values of a case picture: a name, four border sizes and four start offsets. It
 * reads and writes them through ISerializable under fixed keys. The binder is set on the
 * BinaryFormatter before a saved file is read, so that file can only become a BaseCaseData. A
 * stream written under the type name Test01.CaseData is sent to BaseCaseData in the executing
 * assembly, and any other type name raises a SerializationException.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace PrilaZo.CaseComp01.CaseDatas
{
	internal sealed class BaseCaseDataDeserializationBinder : SerializationBinder
	{
		/// <summary>
		/// Picks the type to create for a serialized type name; the name check runs after the
		/// remap, so the older name passes and every other name fails before Type.GetType is
		/// reached.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			string executingAssemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName; 
			string testReferenceName = "Test01.CaseData";
			if (typeName == testReferenceName) {
				typeName = "PrilaZo.CaseComp01.CaseDatas.BaseCaseData";
				assemblyName = executingAssemblyName;
			}
			if (typeName != typeof(BaseCaseData).FullName)
				throw new SerializationException("Unexpected type in case data file: " + typeName);
			// The assembly-qualified name is rebuilt from the assembly name, which may have been
			// replaced above; Type.GetType returns null if that assembly cannot be resolved.
			return Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
		}
	}

	/// <summary>
	/// Basic Case data to be saved/loaded
	/// </summary>
	[Serializable]
	internal class BaseCaseData: ISerializable{
		private string			name;

		/// <summary>
		/// Default border sizes and start offsets, kept by a case built with only a name, such as
		/// the blank one created when no data file is given.
		/// </summary>
		private int				topHeight					= 30;
		private int				bottomHeight				= 30;
		private int				leftWidth					= 30;
		private int				rightWidth					= 30;

		private int				topStart					= 1;
		private int				bottomStart					= 1;
		private int				leftStart					= 1;
		private int				rightStart					= 1;

		public BaseCaseData(string name)
		{
			this.name				= name;
		}		

		#region Properties

		public string Name { 
			get { return name; }
		}

		public int TopHeight
		{
			get { return topHeight; }
		}
				
		public int BottomHeight
		{
			get { return bottomHeight; }
		}
				
		public int LeftWidth
		{
			get { return leftWidth; }
		}
				
		public int RightWidth
		{
			get { return rightWidth; }
		}

		public int TopStart
		{
			get { return topStart; }
		}
				
		public int BottomStart
		{
			get { return bottomStart; }
		}
		
		public int LeftStart
		{
			get { return leftStart; }
		}
				
		public int RightStart
		{
			get { return rightStart; }
		}

		#endregion
		#region ISerializable
		/// <summary>
		/// Writes every field under a key equal to its field name; the protected constructor reads
		/// the same keys, so changing a key on one side stops existing files from loading.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("name", name);
			info.AddValue("topHeight", topHeight);
			info.AddValue("bottomHeight", bottomHeight);
			info.AddValue("leftWidth", leftWidth);
			info.AddValue("rightWidth", rightWidth);
			info.AddValue("topStart", topStart);
			info.AddValue("bottomStart", bottomStart);
			info.AddValue("leftStart", leftStart);
			info.AddValue("rightStart", rightStart);
		}
		/// <summary>
		/// Deserialization constructor; GetString and GetInt32 throw a SerializationException if a
		/// key is missing from the stream.
		/// </summary>
		protected BaseCaseData(SerializationInfo info, StreamingContext context)
		{
			name			= info.GetString("name");
			topHeight		= info.GetInt32("topHeight");
			bottomHeight	= info.GetInt32("bottomHeight");
			leftWidth		= info.GetInt32("leftWidth");
			rightWidth		= info.GetInt32("rightWidth");
			topStart		= info.GetInt32("topStart");
			bottomStart		= info.GetInt32("bottomStart");
			leftStart		= info.GetInt32("leftStart");
			rightStart		= info.GetInt32("rightStart");
		}
		#endregion
	}
}
