/*
 * Lists the skin files (*.sk1) in a Skins folder and reads each one with BinaryFormatter, through
 * a binder that points stored type names at the current assemblies and refuses types outside an
 * allowed set. Each file's root object is a CombindClockSkins, and its main design's skin name,
 * the file path and the position become a SkinDescr. The deserialized objects can also be handed
 * back to the caller, and the descriptors are returned sorted.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.Serialization;

using PrilaZo.Design01.ScDesigns;


namespace PrilaZo.Design01.ScDesigns
{
	public sealed class SkinDataDeserializationBinder : SerializationBinder 
	{
		/// <summary>
		/// Framework types that skin files may contain besides the program's own PrilaZo types.
		/// </summary>
		static readonly Type[] storedFrameworkTypes = { typeof(ArrayList), typeof(System.Drawing.Color), typeof(System.Drawing.Font),
			typeof(System.Drawing.FontStyle), typeof(System.Drawing.GraphicsUnit), typeof(System.Drawing.Size), typeof(System.Drawing.Point),
			typeof(ButtonBorderStyle), typeof(BorderStyle), typeof(DataGridLineStyle) };

		/// <summary>
		/// Replaces the stored assembly name for known type names. Own design types bind to the
		/// running assembly; CaseVisualData binds to CaseComp01.dll and ColorManipulator to
		/// ColorSystem.dll. For example, "PrilaZo.ColorSystem.ColorManipulator" is resolved against
		/// the full name read from ColorSystem.dll. Any other name keeps the assembly the file
		/// recorded.
		/// </summary>
		public override Type BindToType( string assemblyName, string typeName)
		{
		   Type typeToDeserialize = null;

			// For each assemblyName/typeName that you want to deserialize to
			// a different type, set typeToDeserialize to the desired type.
			String exeAssembly		=	Assembly.GetExecutingAssembly().FullName;			

			string mainDesignType		=	"PrilaZo.Design01.ScDesigns.MainDesign01";
			string combinedClockSkinsType		=	"PrilaZo.Design01.ScDesigns.CombindClockSkins";
			string scDesignCollectionType		=	"PrilaZo.Design01.ScDesigns.ScDesignCollection";

			string caseVisualDataType			=	"PrilaZo.CaseComp01.VisualDatas.CaseVisualData";
			string colorManipulatorType		=	"PrilaZo.ColorSystem.ColorManipulator";

			string scDesignType		=	"PrilaZo.Design01.ScDesigns.ScDesign01";
  			string colorManiVisualDataType		=	"PrilaZo.Design01.VisualDatas.ColorManiVisualData";
			string textVisualDataType		=	"PrilaZo.Design01.VisualDatas.TextVisualData";
			string colorVisualDataType		=	"PrilaZo.Design01.VisualDatas.ColorVisualData";

			if( typeName == mainDesignType || typeName == combinedClockSkinsType || typeName == scDesignCollectionType
				|| typeName == scDesignType || typeName == colorManiVisualDataType || typeName == textVisualDataType
				|| typeName == colorVisualDataType)
				assemblyName		= exeAssembly;
			else if(typeName == caseVisualDataType)
			{
				// The relative file name is resolved against the current directory, so the DLL
				// must sit there or this call throws.
				string dllAssembly	=  AssemblyName.GetAssemblyName( "CaseComp01.dll" ).FullName;			
				assemblyName		=	dllAssembly;
			}
			else if(typeName == colorManipulatorType)
			{
				string dllAssembly	= AssemblyName.GetAssemblyName( "ColorSystem.dll" ).FullName;
				assemblyName		=	dllAssembly;

			}
			// This Type.GetType overload returns null rather than throwing when the type cannot be
			// found, and the check below turns that null into a SerializationException.
			typeToDeserialize		= Type.GetType( String.Format( "{0}, {1}", typeName, assemblyName ) );

			// Only the program's own types and the framework types they store are read; null would let
			// the formatter load any type the file names.
			if(typeToDeserialize == null || !(typeToDeserialize.FullName.StartsWith("PrilaZo.") || Array.IndexOf(storedFrameworkTypes, typeToDeserialize) >= 0))
				throw new SerializationException("Type not allowed in this file: " + typeName);

		   return typeToDeserialize;
		}
	}

	public class SkinScanner
	{
		/// <summary>
		/// Relative path, resolved against the process's current directory.
		/// </summary>
		static string		dir		= @".\Skins";

		public SkinScanner()
		{
		}

		public static ArrayList GetMainDesignDescriptors(ArrayList allCombinedClockSkins)
		{
			string[] filenames	= Directory.GetFiles(dir, "*.sk1");
			
			ArrayList descOut	=new ArrayList();
			
			if(filenames.Length == 0)
				return descOut;

			foreach(string filename in filenames)
			{
				Stream stream			= File.Open(filename, FileMode.Open, FileAccess.Read);
				BinaryFormatter bf		= new BinaryFormatter();
				bf.Binder				= new SkinDataDeserializationBinder();			
				// If the file's root object is a different allowed type, this cast throws.
				CombindClockSkins ccs	= (CombindClockSkins)bf.Deserialize(stream);
				MainDesign01 md			= ccs.MainDesign;
				int position			= ccs.Position;
				stream.Close();
				
				descOut.Add(new SkinDescr(md.SkinName, filename, position));
				// Passing null asks for descriptors only.
				if(allCombinedClockSkins != null)
					allCombinedClockSkins.Add(ccs);
			}

			// ArrayList.Sort uses each SkinDescr's own IComparable ordering.
			descOut.Sort();

			return descOut;
		}

	}
}
