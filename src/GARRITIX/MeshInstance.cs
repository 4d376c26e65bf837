/*
 * A serializable value type that holds a mesh, one of its submesh indices and a transform matrix,
 * exposed through plain get and set properties.
 */
using UnityEngine;

namespace GARRITIX
{
	[System.Serializable]
	public struct MeshInstance
	{
		[SerializeField]
		private Mesh _mesh;
		
		[SerializeField]
		private int _subMeshIndex;
		
		[SerializeField]
		private Matrix4x4 _transform;

		public Mesh mesh
		{
			get { return _mesh; }
			set { _mesh = value; }
		}

		public int subMeshIndex
		{
			get { return _subMeshIndex; }
			set { _subMeshIndex = value; }
		}

		public Matrix4x4 transform
		{
			get { return _transform; }
			set { _transform = value; }
		}
	}
}
