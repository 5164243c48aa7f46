/*
 * Packages the arguments for starting an arena run: an event id, a string list named deck, an
 * integer boost and a ticket id. It serializes them as Thrift fields 1 through 4 and reads them
 * back by id. Every field is written each time.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

[Serializable]
public partial class ArenaBeginRequest : TAbstractBase, TBase
{

  public string eventId;

  /// <summary>
  /// Written as a Thrift list of strings in array order, with the array length as the list count.
  /// </summary>
  public string[] deck;

  public int epBoost;

  public string ticketId;

  public ArenaBeginRequest() {
  }

  public ArenaBeginRequest(string eventId, string[] deck, int epBoost, string ticketId) : this() {
    this.eventId = eventId;
    this.deck = deck;
    this.epBoost = epBoost;
    this.ticketId = ticketId;
  }

  public void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.String) {
            eventId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // A deck that arrives with any wire type other than list is skipped, leaving deck at its
          // previous value, which is null on a new object.
          if (field.Type == TType.List) {
            {
              TList _list56 = iprot.ReadListBegin();
              // The list header's count sizes the array, and exactly that many strings are then
              // read; for example, a header of 3 yields a three-element deck.
              deck = new string[_list56.Count];
              for(int _i57 = 0; _i57 < _list56.Count; ++_i57)
              {
                deck[_i57] = iprot.ReadString();
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            epBoost = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            ticketId = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ArenaBeginRequest");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "eventId";
    field.Type = TType.String;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(eventId);
    oprot.WriteFieldEnd();
    field.Name = "deck";
    field.Type = TType.List;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    {
      // deck must be non-null when Write runs because its Length is read for the header; an empty
      // array writes an empty list.
      oprot.WriteListBegin(new TList(TType.String, deck.Length));
      foreach (string _iter58 in deck)
      {
        oprot.WriteString(_iter58);
      }
      oprot.WriteListEnd();
    }
    oprot.WriteFieldEnd();
    field.Name = "epBoost";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    // epBoost is always emitted, so zero is sent explicitly rather than left out.
    oprot.WriteI32(epBoost);
    oprot.WriteFieldEnd();
    field.Name = "ticketId";
    field.Type = TType.String;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteString(ticketId);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
