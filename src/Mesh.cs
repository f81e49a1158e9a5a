/*
 * Caches what drawing needs from one ModelDrawable: a bounding box computed on first read, and
 * draw batches. Batches are rebuilt by Flush only while the dirty flag is set. Invalidate sets
 * that flag, and reading Batches flushes first.
 */
using Uno;
using Uno.IO;
using Uno.UX;
using Uno.Collections;
using Uno.Runtime.Implementation;
using Uno.Content.Models;
using Uno.Geometry;
using Uno.Graphics;
using Selvarix;
using Selvarix.Drawing.Batching;

namespace Selvarix.Entities
{
	/** Wraps a ModelDrawable and manages its submeshes.

	    @scene_graph */
	public class Mesh
	{
		readonly ModelDrawable _drawable;

		public ModelDrawable Drawable
		{
			get { return _drawable; }
		}

		internal ModelMesh ModelMesh
		{
			get { return _drawable.Mesh; }
		}

		public Box BoundingBox
		{
			get
			{
				if (_meshBoxDirty)
				{
					_meshBox = ModelMeshHelpers.CalculateAABB(ModelMesh);
					_meshBoxDirty = false;
				}

				return _meshBox;
			}
		}

		/** Mark all submeshes as dirty, triggering a rebuild at next Flush()
		*/
		public void Invalidate()
		{
			isDirty = true;
		}

		public Batch[] Batches
		{
			get
			{
				if (isDirty)
				{
					Flush();
				}

				// After a UInt-indexed flush, batches is null, so the batcher's list is converted
				// to an array on each read.
				return batches ?? batcher.Batches.ToArray();
			}
		}

		public Batch FirstBatch
		{
			get
			{
				// Reads Batches, so a pending Flush runs first.
				return Batches[0];
			}
		}

		public void Flush()
		{
			if (!isDirty)
			{
				return;
			}

			if (ModelMesh != null)
			{
				if (ModelMesh.Indices != null)
				{
					// Only UInt-indexed meshes go through MeshBatcher; any other mesh falls
					// through to a single batch.
					if (ModelMesh.Indices.Type == IndexType.UInt)
					{
						batcher = new MeshBatcher();
						batcher.AddMesh(ModelMesh);
						batcher.Flush();

						batches = null;
						isDirty = false;
						return;
					}
				}
			}

			batcher = null;
			batches = new[] { ModelMesh.CreateSingleBatch() };
			isDirty = false;
		}

		bool _meshBoxDirty = true;
		bool isDirty = true;
		Box _meshBox;

		Batch[] batches;
		MeshBatcher batcher;

		public Mesh(ModelDrawable modelDrawable)
		{
			_drawable = modelDrawable;
		}
	}
}
