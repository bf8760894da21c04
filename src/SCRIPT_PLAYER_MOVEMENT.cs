/*
 * Drives a first-person CharacterController from hardInput axes. Awake restores the saved
 * always-run choice and caches the controller. Each Update sets run or walk speed (runSpeed is 14
 * when getPerk12Bought returns 1, else 10) and builds the frame's displacement. It then wraps
 * controller.Move between PreCharacterControllerUpdate and PostCharacterControllerUpdate, which
 * turn off collision with overlapping non-static colliders for that one move and then restore it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class SCRIPT_PLAYER_MOVEMENT : MonoBehaviour
{
	public float walkSpeed;

	public float runSpeed;

	public bool run;

	public bool holdToRun;

	public bool limitDiagonalSpeed;

	public float sensivity;

	public int lockedMouse;

	public int invertedMouse;

	public float minRotationY;

	public float maxRotationY;

	public float rotationY;

	public float rotationX;

	public object inputX;

	public object inputY;

	private Vector3 moveDirection;

	private bool grounded;

	private CharacterController controller;

	private Transform myTransform;

	public float speed;

	public float moveInertia;

	private RaycastHit hit;

	private float rayDistance;

	private Vector3 contactPoint;

	private bool playerControl;

	public Transform cameraPlayer;

	public int overlappingCollidersCount;

	public Collider[] overlappingColliders;

	public List<Collider> ignoredColliders;

	public SCRIPT_MANAGER_PERKS perkManager;

	public SCRIPT_PLAYER_MOVEMENT()
	{
		walkSpeed = 6f;
		runSpeed = 8f;
		limitDiagonalSpeed = true;
		sensivity = 7f;
		minRotationY = -60f;
		maxRotationY = 60f;
		moveDirection = Vector3.zero;
		moveInertia = 5;
		// A capacity of 256 caps how many overlapping colliders one frame can detect and ignore.
		overlappingColliders = new Collider[256];
		ignoredColliders = new List<Collider>(256);
	}

	public virtual void Awake()
	{
		if (!FileBasedPrefs.HasKey("AlwaysRunToggle"))
		{
			FileBasedPrefs.SetInt("AlwaysRunToggle", 1);
		}
		if (FileBasedPrefs.GetInt("AlwaysRunToggle") == 1)
		{
			run = true;
			speed = runSpeed;
		}
		else
		{
			run = false;
			speed = walkSpeed;
		}
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		myTransform = transform;
		rayDistance = controller.height * 0.5f + controller.radius;
		hardInput.Sensitivity("Forward", moveInertia);
		hardInput.Sensitivity("Backward", moveInertia);
		hardInput.Sensitivity("StrafeLeft", moveInertia);
		hardInput.Sensitivity("StrafeRight", moveInertia);
	}

	/// <summary>
	/// When true, run follows the AlwaysRun key only while it is held; when false, each press
	/// toggles run and saves the choice.
	/// </summary>
	public virtual void ToggleHoldToRun(bool newHoldToRun)
	{
		holdToRun = newHoldToRun;
	}

	public virtual void Update()
	{
		if (perkManager.getPerk12Bought() == 1)
		{
			runSpeed = 14;
		}
		else
		{
			runSpeed = 10;
		}
		if (!holdToRun)
		{
			if (hardInput.GetKeyDown("AlwaysRun"))
			{
				run = !run;
				FileBasedPrefs.SetInt("AlwaysRunToggle", (!run) ? 0 : 1);
			}
			speed = ((!run) ? walkSpeed : runSpeed);
		}
		else if (hardInput.GetKey("AlwaysRun") != 0)
		{
			run = true;
			speed = runSpeed;
		}
		else
		{
			run = false;
			speed = walkSpeed;
		}
		inputY = hardInput.GetAxis("Forward", "Backward");
		inputX = hardInput.GetAxis("StrafeRight", "StrafeLeft");
		// Both axes are scaled by 0.7071 (about 1/√2) only when both are non-zero and
		// limitDiagonalSpeed is set; input (1, 1) becomes (0.7071, 0.7071), length 1, so diagonal
		// movement is no faster than straight movement.
		float diagonalFactor = ((!(!RuntimeServices.EqualityOperator(inputX, 0f) && !RuntimeServices.EqualityOperator(inputY, 0f) && limitDiagonalSpeed)) ? 1f : 0.7071f);
		// The constant -2 on y keeps pushing the controller downward; with an upright transform at
		// speed 10 and 60 fps, the next line turns it into about -0.33 units per frame.
		moveDirection = new Vector3(RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Multiply", inputX, diagonalFactor)), -2f, RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Multiply", inputY, diagonalFactor)));
		moveDirection = myTransform.TransformDirection(moveDirection) * speed * Time.deltaTime;
		PreCharacterControllerUpdate();
		controller.Move(moveDirection);
		PostCharacterControllerUpdate();
	}

	public virtual void OnControllerColliderHit(ControllerColliderHit hit)
	{
		contactPoint = hit.point;
	}

	public virtual void PreCharacterControllerUpdate()
	{
		Vector3 vector = transform.TransformPoint(controller.center);
		Vector3 vector2 = (0.5f * controller.height - controller.radius) * Vector3.up;
		Vector3 vector3 = vector - vector2;
		Vector3 vector4 = vector + vector2;
		// The capsule matches the controller: for height 2 and radius 0.5, its sphere centres sit
		// 0.5 above and below the world-space centre.
		overlappingCollidersCount = Physics.OverlapCapsuleNonAlloc(vector3, vector4, controller.radius, overlappingColliders);
		for (int i = 0; i < overlappingCollidersCount; i++)
		{
			Collider collider = overlappingColliders[i];
			// Static and Map-tagged colliders keep blocking, while everything else overlapping is
			// passed through during this frame's Move.
			if (!collider.gameObject.isStatic && !(collider.gameObject.tag == "Map"))
			{
				ignoredColliders.Add(collider);
				Physics.IgnoreCollision(controller, collider, true);
			}
		}
	}

	public virtual void PostCharacterControllerUpdate()
	{
		// This must run after every Move: it re-enables each ignored pair and empties the list so
		// ignored collisions do not carry into later frames.
		for (int i = 0; i < ignoredColliders.Count; i++)
		{
			Collider collider = ignoredColliders[i];
			Physics.IgnoreCollision(controller, collider, false);
		}
		ignoredColliders.Clear();
	}

	public virtual void Main()
	{
	}
}
