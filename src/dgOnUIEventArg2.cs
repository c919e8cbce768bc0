/// <summary>
/// A UI event that reports two numbers, e.g. a card slot's type and index.
/// </summary>
public delegate void dgOnUIEventArg2(int arg1, int arg2);
