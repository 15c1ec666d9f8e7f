{
 "Result": {"Result": 0}
}
