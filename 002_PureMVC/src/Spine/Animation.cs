/*
 * Declares the Spine attachment kinds and blend modes as plain enums.
 */
using Spine;

namespace Spine {
	public enum AttachmentType {
		region, boundingbox, mesh, skinnedmesh
	}

	public enum BlendMode {
		normal, additive, multiply, screen
	}
}
