/// <summary>
/// Serializable set of on/off flags with no behaviour of its own: b_1 and i_1 start true and the
/// other twenty-two fields start false.
/// </summary>
[System.Serializable]
public class ResUseSet{
public bool b_1=true;
public bool i_1=true;
public bool a_1=false;
public bool a_2=false;
public bool a_3=false;
public bool o_1=false;
public bool u_1=false;
public bool m_1=false;
public bool c_1=false;
public bool c_2=false;
public bool c_3=false;
public bool c_4=false;
public bool c_5=false;
public bool s_1=false;
public bool e_1=false;
public bool e_2=false;
public bool e_3=false;
public bool e_4=false;
public bool e_5=false;
public bool e_6=false;
public bool e_7=false;
public bool e_8=false;
public bool e_9=false;
public bool e_10=false;
}
