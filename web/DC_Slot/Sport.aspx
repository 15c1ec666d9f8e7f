{
 "Result": {"Result": 0},
 "Sport": [
  {"ActID": 7, "GameName": "Harbor Hawks - River Owls", "Value2": 1, "TeamKind": 1, "Let": -3.5, "Rate": 1.95, "BetMoney": 200, "Status": 0} ]
}
