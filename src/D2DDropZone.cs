/*
 * Drag, sequence and action kinds; DadActionType picks how a stored state value changes.
 */
using UnityEngine;

public enum DadDragType {DROP,MOVE,CLICK};
public enum DaDSequenceType {DROP,MOVE,CLICK};

public enum DadActionType {SET,ADD,DECREASE,COPY};
