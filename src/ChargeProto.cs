/*
 * Plain holder that pairs a proto id with its charge entry and the charge info, all set by the
 * constructor.
 */
using UnityEngine;

public class ChargeProto
{
    public int protoid;

    public Protocharge protocharge;
    public msg_class.charged chargeinfo;

    public ChargeProto(int protoid, Protocharge protocharge, msg_class.charged chargeinfo)
    {
        this.protoid = protoid;
        this.protocharge = protocharge;
        this.chargeinfo = chargeinfo;
    }
}
