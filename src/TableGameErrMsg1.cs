/// <summary>
/// Indexes of Const_Common.TableGameErrMsg1 (the server's entry error codes): 4 is 60001, the balance
/// being too low.
/// </summary>
public enum TableGameErrMsg1
{
    少於所需金額無法進行遊戲 = 4
}
