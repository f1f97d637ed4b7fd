using System;
using UnityEngine;

[Serializable]
public enum Aligments
{
  /// <summary>
  /// none is zero, so an unassigned alignment field defaults to it.
  /// </summary>
  none,
  center_center,
  center_up,
  center_down,


  left_center,
  left_up,
  left_down,


  right_center,
  right_up,
  right_down,

   // Only center on x
  center_x,
   // only center on Y
  center_y,

      left,
      right,
      up,
      down

}

[Serializable]
public enum ConstraintAxis
{
  X,
  Y,
  Z
}

[Serializable]
public enum ControlState
{
  /// <summary>
  /// Zero value, so a fresh ControlState starts waiting for the first touch.
  /// </summary>
  WaitingForFirstTouch,
  WaitingForSecondTouch,
  MovingCharacter,
  WaitingForMovement,
  ZoomingCamera,
  RotatingCamera,
  WaitingForNoFingers
}

[Serializable]
public enum EmittingType
{
  manually,
  onDestruction,
  byTimer,
  onOpenning,
  onCollision
}

[Serializable]
public enum FollowType
{
  Simple,
  Facing,
  SmoothFacing
}

[Serializable]
public enum LoopType
{
  Once,
  Cycled,
  PingPong,
  SeveralTimes
}

[Serializable]
public enum MenuAction
{
  none, //default
  close, //close menu from within action
  close_GoToNextWindow, //close menu from within action, then go to next window in the menu windows list
  close_GoToPreviousWindow, //close menu from within action, then go to previous window in the menu windows list
  GoToNextWindow, //go to next window in the menu windows list
  GoToPreviousWindow, //go to previous window in the menu windows list
  GoToWindow, //go to window from window number 
  close_GoToWindow, //close menu from within action, then go to window from window number 
  close_MenuManager //close menu from within action, then go to MenuManager.cs
}

[Serializable]
public enum StartAnimation
{
  /// <summary>
  /// none is zero, so no opening animation plays unless one is chosen.
  /// </summary>
  none,
  move_from_right,
  move_from_left,
  move_from_top,
  move_from_bottom
}

[Serializable]
public enum enemyNames
{
  /// <summary>
  /// NONE is zero, the default for unset fields; Unity saves by integer, so append new enemies at
  /// the end.
  /// </summary>
  NONE,
  AI_monster1_simple,
  AI_monster1_armored,
  AI_spider_small,
  AI_boar,
  AI_pseudoSpider,
  AI_pseudoSpider_ranged,
  AI_spider,
  AI_caveWorm,
  AI_skeleton_simple,
  AI_monster2,
  AI_skeleton_armored,
  AI_skeleton_heavy,
  AI_demon,
  AI_SLUG
}
