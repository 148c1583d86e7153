/*
 * The constructor copies the joint's settings into plain fields, so they outlive the joint once it
 * is destroyed. SetProperties writes those same fields onto another joint. Built from null, the
 * holder keeps hasJoint false, and SetProperties then leaves the target joint as it is.
 */
using UnityEngine;

// Guarda as configurações da junta de uma peça (DestroyableCarPart a destrói no Awake)
// e as devolve à junta nova quando a peça começa a balançar
public class ConfigurableJointInformationHolder {

	/// <summary>
	/// False only when built from a null joint; the other fields then keep their defaults and are
	/// never applied.
	/// </summary>
	private bool hasJoint;
	private Rigidbody connectedBody;
	private Vector3 anchor;
	private Vector3 axis;
	private Vector3 secondaryAxis;
	private ConfigurableJointMotion xMotion, yMotion, zMotion;
	private ConfigurableJointMotion angularXMotion, angularYMotion, angularZMotion;
	private SoftJointLimit linearLimit;
	private SoftJointLimit lowAngularXLimit, highAngularXLimit, angularYLimit, angularZLimit;
	private float breakForce;
	private float breakTorque;

	public ConfigurableJointInformationHolder(ConfigurableJoint joint) {
		if (joint == null) {
			return;
		}
		hasJoint = true;
		connectedBody = joint.connectedBody;
		anchor = joint.anchor;
		axis = joint.axis;
		secondaryAxis = joint.secondaryAxis;
		xMotion = joint.xMotion;
		yMotion = joint.yMotion;
		zMotion = joint.zMotion;
		angularXMotion = joint.angularXMotion;
		angularYMotion = joint.angularYMotion;
		angularZMotion = joint.angularZMotion;
		linearLimit = joint.linearLimit;
		lowAngularXLimit = joint.lowAngularXLimit;
		highAngularXLimit = joint.highAngularXLimit;
		angularYLimit = joint.angularYLimit;
		angularZLimit = joint.angularZLimit;
		breakForce = joint.breakForce;
		breakTorque = joint.breakTorque;
	}

	/// <summary>
	/// Writes every stored field back in one pass. If a joint was captured, a null argument fails
	/// on the first assignment.
	/// </summary>
	public void SetProperties(ConfigurableJoint joint) {
		if (!hasJoint) {
			return;
		}
		joint.connectedBody = connectedBody;
		joint.anchor = anchor;
		joint.axis = axis;
		joint.secondaryAxis = secondaryAxis;
		joint.xMotion = xMotion;
		joint.yMotion = yMotion;
		joint.zMotion = zMotion;
		joint.angularXMotion = angularXMotion;
		joint.angularYMotion = angularYMotion;
		joint.angularZMotion = angularZMotion;
		joint.linearLimit = linearLimit;
		joint.lowAngularXLimit = lowAngularXLimit;
		joint.highAngularXLimit = highAngularXLimit;
		joint.angularYLimit = angularYLimit;
		joint.angularZLimit = angularZLimit;
		joint.breakForce = breakForce;
		joint.breakTorque = breakTorque;
	}
}
