/*
 * Tree node that carries a fixed category tag, set once by the constructor alongside the text and
 * image indexes; NodeIdent_ only reads the tag and offers no way to change it.
 */
namespace PrilaZo.OptionsComp01.LocationSelection {
	using System.Windows.Forms; 

	
	/// <summary>
	/// Summary for LocationTreeNode
	/// </summary>
	internal class LocationTreeNode : TreeNode {
		public enum NodeIdents_ { region, country, location, local, utc, non };
		private NodeIdents_ nodeIdent;

		public LocationTreeNode(string text, NodeIdents_ nodeIdent, int imageIndex, int selectedImageIndex) : base (text, imageIndex, selectedImageIndex) {
			this.nodeIdent = nodeIdent;
		}

		public NodeIdents_ NodeIdent_ {
			get {
				return nodeIdent;
			}
		}
	}
}
