/*
 * Lets the player relocate a bridge joint by long-pressing it and then dragging it. A long press
 * selects a joint and records its links in a JointMovement. Each drag then moves the joint across
 * the grid-aligned plane, re-checks whether the move is valid and notifies listeners. Lifting the
 * finger either commits the move, by rebuilding the joint's links and recording undo steps, or
 * puts the joint back. The jointMovement field holds the shared state: null means idle, non-null
 * with isMoving false means selected, and isMoving true means dragging.
 */
using FingerGestures = OldFingerGestures.FingerGestures;
using LongPressGestureRecognizer = OldFingerGestures.LongPressGestureRecognizer;
using DragGestureRecognizer = OldFingerGestures.DragGestureRecognizer;

using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class JointMover : MonoBehaviour
{
    /// <summary>
    /// Converted to screen pixels in IsDraggedFarEnough; a drag shorter than this leaves the joint
    /// selected but unmoved.
    /// </summary>
    [SerializeField]
    [Tooltip("The minimal distance in centimeters you have to drag in order to initially move the joint.")]
    float minimumDragDistanceInCentimeters;

    LongPressGestureRecognizer longPressGestureRecognizer;
    /// <summary>
    /// Not taken from this GameObject: Update looks it up and subscribes lazily, and OnDisable
    /// clears it so that re-enabling subscribes exactly once more.
    /// </summary>
    DragGestureRecognizer dragGestureRecognizer;
    GameInputController gameInputController;

    /// <summary>
    /// Set on selection; cleared by AbortMove, by FinalizeMove, or by a finger-up that happens
    /// before any movement.
    /// </summary>
    JointMovement jointMovement;

    JointSelector jointSelector;
    
    void Awake()
    {
        longPressGestureRecognizer = GetComponent<LongPressGestureRecognizer>();
        jointSelector = GetComponent<JointSelector>();

        gameInputController = (GameInputController)FindObjectOfType(typeof(GameInputController));
    }

    protected void OnEnable()
    {
        longPressGestureRecognizer.OnLongPress += OnLongPress;
        FingerGestures.OnFingerUp += OnFingerUp;
    }

    protected void OnDisable()
    {
        longPressGestureRecognizer.OnLongPress -= OnLongPress;
        FingerGestures.OnFingerUp -= OnFingerUp;

        if (dragGestureRecognizer != null)
        {
            dragGestureRecognizer.OnDragMove -= OnDragMoved;
        }
        dragGestureRecognizer = null;
    }

    void Update()
    {
        // fix for win platform, because dragGestureRecognizer is null on start
        if (dragGestureRecognizer == null)
        {
            // Takes the first DragGestureRecognizer in the scene whose GameObject name contains
            // "GUI"; the subscription happens only here, so it is added once per enable.
            dragGestureRecognizer = FindObjectsOfType<DragGestureRecognizer>()
                .Where(d => d.gameObject.name.Contains("GUI"))
                .First();
            dragGestureRecognizer.OnDragMove += OnDragMoved;
        }
    }

    public event System.Action<JointMovement> JointSelected;
    public event System.Action<JointMovement> JointMoved;
    public event System.Action<JointMovement> JointDeselected;

    public bool isInControl { get { return jointMovement != null; } }

    public bool isValidMovement { get { return jointMovement != null && jointMovement.isValid; } }

    #region Event Handlers

    void OnLongPress(LongPressGestureRecognizer recognizer)
    {
        if (isInControl)
        {
            return;
        }

        BridgeController bridgeController = BridgeController.Instance;

        // Joints cannot be picked up while the simulation runs, and the isInControl check above
        // keeps a second long press from replacing an existing selection.
        if (bridgeController.isSimulationRunning) return;

        TryToSelectJoint(bridgeController);
    }

    void OnDragMoved(DragGestureRecognizer recognizer)
    {
        if (!isInControl)
        {
            return;
        }

        Vector2 gridAlignedPlanePosition;

        // Reads the drag recognizer field's current position rather than the parameter, applies
        // the pointer offset and maps the result onto the grid-aligned plane; off-plane positions
        // are ignored.
        Vector2 screenPositionWithOffset = Ingame.Instance.PointerPositionWithOffset(dragGestureRecognizer.Position, Ingame.FingerOffsetType.Unknown);

        if (!gameInputController.GetGridAlignedPlanePosition(screenPositionWithOffset, out gridAlignedPlanePosition))
        {
            return;
        }

        // just visualize the current move target
        if (!jointMovement.isMoving)
        {
            // While the joint is only selected, TryToStartMove waits for the minimum drag
            // distance; once isMoving is set, later drags go straight to UpdateMove with
            // isForBuildingUi true.
            TryToStartMove(gridAlignedPlanePosition);
        }
        else
        {
            // .. and update the move target
            UpdateMove(gridAlignedPlanePosition, true);
        }
    }

    void OnFingerUp(int fingerIndex, Vector2 fingerPosition, float timeHeldDown)
    {
        // also abort build when joint mover is selected for level 1 (-> buildingUIElement!)
        if (jointMovement != null && jointMovement.isMoving)
        {
            BridgeController.Instance.CancelBuild();
        }

        if (!isInControl)
        {
            return;
        }

        // Deselection is reported before the move is resolved, so listeners still see the selected
        // joint at its current position.
        if (JointDeselected != null)
        {
            JointDeselected(jointMovement);
        }

        // A selection that never passed the drag threshold has not changed the bridge, so clearing
        // the state is enough.
        if (!jointMovement.isMoving)
        {
            jointMovement = null;
            return;
        }

        // Make move final or abort it.
        Vector2 gridAlignedPlanePosition;
        Vector2 screenPositionWithOffset = Ingame.Instance.PointerPositionWithOffset(dragGestureRecognizer.Position, Ingame.FingerOffsetType.Unknown);
        if (!gameInputController.GetGridAlignedPlanePosition(screenPositionWithOffset, out gridAlignedPlanePosition))
        {
            AbortMove();
            return;
        }

        // The final update passes isForBuildingUi false, so a position accepted during the drag
        // can still fail here and be aborted.
        UpdateMove(gridAlignedPlanePosition, false);
        if (jointMovement.isValid)
        {
            FinalizeMove();
        }
        else
        {
            AbortMove();
        }
    }

    #endregion Event Handlers

    #region Internal

    #region Notifications

    /// <summary>
    /// Tries to start a joint selection gesture.
    /// </summary>
    /// <param name="bridgeController">Bridge controller.</param>
    void TryToSelectJoint(BridgeController bridgeController)
    {
        BridgeJoint joint;

        if (!jointSelector.TryToSelectJoint(longPressGestureRecognizer.StartPosition, out joint))
        {
            return;
        }

        List<BridgeLink> bridgeLinks = joint.GetLinks();
        List<JointMovement.Link> links = new List<JointMovement.Link>(bridgeLinks.Count);
        foreach (var link in bridgeLinks)
        {
            // Snapshot of each link's endpoint positions at selection time; AddUndo later uses it
            // to describe the bridge as it was before the move.
            links.Add(new JointMovement.Link(link.IsTrack, link.LinkType, link.GetJoint(0).GetOriginalPos(), link.GetJoint(1).GetOriginalPos()));
        }

        jointMovement = new JointMovement
        {
            originalPosition = joint.GetOriginalPos(),
            originalLinks = links,
            selectedJoint = joint,
            links = bridgeLinks,
            isMoving = false,
            isValid = true
        };

        if (JointSelected != null)
        {
            JointSelected(jointMovement);
        }
    }

    /// <summary>
    /// Tries the start the actual move.
    /// </summary>
    void TryToStartMove(Vector2 gridAlignedPlanePosition)
    {
        // Runs on every drag event until the threshold is met, so building UI is destroyed and any
        // build is cancelled even for drags too short to start a move.
        BridgeController.Instance.DestroyAllBuildingUIElements();
        BridgeController.Instance.CancelBuild();

        if (!IsDraggedFarEnough())
        {
            return;
        }

        // Stop selection mode.
        jointMovement.isMoving = true;

        // And start moving mode, update the move target.
        UpdateMove(gridAlignedPlanePosition, true);
    }

    /// <summary>
    /// Moves the joint.
    /// </summary>
    /// <param name="gridAlignedPlanePosition">Position of the joint move from the input.</param>
    /// <param name="isForBuildingUi">If set to <c>true</c> uses less precise grid for being able to grab the joint.</param>
    void UpdateMove(Vector2 gridAlignedPlanePosition, bool isForBuildingUi)
    {
        // The joint is moved first so that the checks below see the links at their new endpoints
        // and lengths.
        MoveTo(gridAlignedPlanePosition);

        // All three checks must pass, in this order: every link type must fit at the target, no
        // link may collapse to a single point, and the level must allow building the current
        // building UI.
        jointMovement.isValid = IsValidPosition(gridAlignedPlanePosition, isForBuildingUi)
            && !HasAnyLinkBecomeDegenerate()
            && SingletonMonoBehaviour<LevelController>.Instance.CanBuildCurrentBuildingUI();

        if (JointMoved != null)
        {
            JointMoved(jointMovement);
        }

        BridgeController.Instance.FireBridgeChangedEvent();
    }

    void MoveTo(Vector2 gridAlignedPlanePosition)
    {
        // Sets the joint's original position; UpdateLinkLengths then recomputes the length of each
        // attached link for the new endpoint.
        jointMovement.selectedJoint.SetOriginalPosition(gridAlignedPlanePosition);

        UpdateLinkLengths();
    }

    void UpdateLinkLengths()
    {
        List<BridgeLink> links = jointMovement.links;
        for (int i = 0; i < links.Count; i++)
        {
            links[i].UpdateLength();
        }
    }
    #endregion

    #region Validity

    /// <summary>
    /// True when some link's two endpoints coincide according to
    /// BridgeController.AreJointPositionsTheSame, for example when the joint is dragged onto the
    /// joint at the other end of one of its links.
    /// </summary>
    bool HasAnyLinkBecomeDegenerate()
    {
        List<BridgeLink> links = jointMovement.links;
        for (int i = 0; i < links.Count; i++)
        {
            BridgeLink link = links[i];
            if (BridgeController.AreJointPositionsTheSame(link.GetJoint(0).GetOriginalPos(), link.GetJoint(1).GetOriginalPos()))
            {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Checks each link's type against the target position with the selected joint passed in, then
    /// checks every whole link through CanAttachLinksTo; with no links the loop is skipped and
    /// CanAttachLinksTo returns true.
    /// </summary>
    bool IsValidPosition(Vector2 gridAlignedPlanePosition, bool isForBuildingUi)
    {
        List<BridgeLink> links = jointMovement.links;
        for (int i = 0; i < links.Count; i++)
        {
            BridgeLink link = links[i];

            if (!BridgeController.Instance.CanAddLinkAtPosition(link.LinkType, gridAlignedPlanePosition, false,
                jointMovement.selectedJoint))
            {
                return false;
            }
        }

        return CanAttachLinksTo(gridAlignedPlanePosition, isForBuildingUi);
    }

    // It must be checked that all links can be attached at their new positions. It is not enough to check if a one
    // can be placed at a certain position.

    bool loggedNullLinkWarning = false;
    /// <summary>
    /// Per-instance flags, so each kind of null warning is logged at most once while the check
    /// still fails every time.
    /// </summary>
    bool loggedNullJointWarning = false;

    /// <summary>
    /// Fails as soon as any link is null, has a null joint, cannot be added between its two joint
    /// positions at the given grid precision, or, for a track link, is not accepted by IsTrackLink
    /// when described in Normal mode.
    /// </summary>
    bool CanAttachLinksTo(Vector2 gridAlignedPlanePosition, bool isForBuildingUi)
    {
        int cachedLinkCount = jointMovement.links.Count;
        for (int i = 0; i < cachedLinkCount; i++)
        {
            BridgeLink link = jointMovement.links[i];

            if (link == null)
            {
                if (!loggedNullLinkWarning)
                {
                    Debug.LogWarning("CanAttachLinksTo: A link became null!");
                    loggedNullLinkWarning = true;
                }
                return false;
            }

            BridgeLinkType linkType = link.LinkType;

            if (link.GetJoint(0) == null  || link.GetJoint(1) == null)
            {
                if (!loggedNullJointWarning)
                {
                    Debug.LogWarning("CanAttachLinksTo: A joint of a BridgeLink became null!");
                    loggedNullJointWarning = true;
                }
                return false;
            }

            Vector2 p0 = link.GetJointPosition(0);
            Vector2 p1 = link.GetJointPosition(1);

            // either 'from' or 'to' has to bemoved to 'gridAlignedPlanePosition'
            
            if (!BridgeController.Instance.CanAddLink(linkType, p0, p1, isForBuildingUi, link))
            {
                return false;
            }

            
            if (link.IsTrack)
            {
                BridgeLinkSaveData bridgeLinkSaveData = new BridgeLinkSaveData(linkType, p0, p1, BuildTrackMode.Normal);

                if (!BridgeController.Instance.IsTrackLink(bridgeLinkSaveData))
                {
                    return false;
                }
            }
            
        }

        return true;
    }
   
    bool IsDraggedFarEnough()
    {
        // Calculate distance to original position.
        float distance = Vector2.Distance(dragGestureRecognizer.StartPosition, dragGestureRecognizer.Position);
        // With a nonzero Screen.dpi, ScreenDimension returns dpi / 2.54; for example, 0.5 cm at
        // 254 dpi needs 0.5 * 100 = 50 pixels between the drag start and the current position.
        float minDistance = minimumDragDistanceInCentimeters * ScreenDimension.GetDotsPerCentimeter();
        return distance >= minDistance;
    }

    #endregion Validity
    
    /// <summary>
    /// Abort the current move.
    /// </summary>
    void AbortMove()
    {
        // Puts the joint back where it was at selection and reports that restored state as valid
        // before clearing the selection.
        MoveTo(jointMovement.originalPosition);

        jointMovement.isValid = true;
        if (JointMoved != null)
        {
            JointMoved(jointMovement);
        }
        jointMovement = null;

        BridgeController.Instance.FireBridgeChangedEvent();
    }

    /// <summary>
    /// Finalize the current move.
    /// </summary>
    void FinalizeMove()
    {
        // The selected joint is cleared before the links are rebuilt, so the final JointMoved
        // event carries no selected joint.
        jointMovement.selectedJoint = null;

        // Must run before AddUndo, which reads the link list that MergeJoints rebuilds.
        MergeJoints();

        AddUndo();

        if (JointMoved != null)
        {
            JointMoved(jointMovement);
        }
        jointMovement = null;

        BridgeController.Instance.FireBridgeChangedEvent();
    }

    /// <summary>
    /// Reused by MergeJoints and cleared at the start of each call.
    /// </summary>
    List<JointMovement.Link> linksToAddCache = new List<JointMovement.Link>();

    bool loggedMergeNullJointWarning = false;

    /// <summary>
    /// Removes every attached link and adds it again between its recorded endpoint positions: track
    /// links first with BuildTrackMode.JointMovement, then the rest with IgnoreTrack. A link with a
    /// null joint is logged once and is neither removed nor re-added, and it drops out of
    /// jointMovement.links when the list is cleared.
    /// </summary>
    void MergeJoints()
    {
        // Remember original links
        linksToAddCache.Clear();
        foreach (BridgeLink link in jointMovement.links)
        {
            BridgeJoint joint0 = link.GetJoint(0);
            BridgeJoint joint1 = link.GetJoint(1);

            if (joint0 == null || joint1 == null)
            {
                if (!loggedMergeNullJointWarning)
                {
                    Debug.LogWarning("MergeJoints: A joint of a BridgeLink became null!");
                    loggedMergeNullJointWarning = true;
                }
            }
            else
            {
                Vector2 from = joint0.GetOriginalPos();
                Vector2 to = joint1.GetOriginalPos();
                linksToAddCache.Add(new JointMovement.Link(link.IsTrack, link.LinkType, from, to));

                BridgeController.Instance.RemoveLink(link, false);
            }
        }
        jointMovement.links.Clear();

        // Add link.
        foreach (JointMovement.Link link in linksToAddCache.Where(x => x.isTrack))
        {
            BridgeLink ln = BridgeController.Instance.AddLink(link.bridgeLinkType, link.from, link.to, BuildTrackMode.JointMovement, false, false, false);
            jointMovement.links.Add(ln);
        }
        foreach (JointMovement.Link link in linksToAddCache.Where(x => !x.isTrack))
        {
            BridgeLink ln = BridgeController.Instance.AddLink(link.bridgeLinkType, link.from, link.to, BuildTrackMode.IgnoreTrack, false, false, false);
            jointMovement.links.Add(ln);
        }
    }

    /// <summary>
    /// In one undo group, adds an add-link step for each link as snapshotted at selection and a
    /// remove-link step for each rebuilt link at its new endpoints.
    /// </summary>
    void AddUndo()
    {
        BridgeController.Instance.StartUndoGroup();
        foreach (JointMovement.Link originalLink in jointMovement.originalLinks)
        {
            BridgeController.Instance.AddAddLinkUndoStep(originalLink.from, originalLink.to, originalLink.bridgeLinkType, originalLink.isTrack);
        }
        foreach (BridgeLink newLink in jointMovement.links)
        {
            BridgeController.Instance.AddRemoveLinkUndoStep(newLink.GetJoint(0).GetOriginalPos(), newLink.GetJoint(1).GetOriginalPos(), newLink.IsTrack);
        }
        BridgeController.Instance.EndUndoGroup();
    }
    #endregion
}
