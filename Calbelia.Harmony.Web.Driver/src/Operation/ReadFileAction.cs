/*
 * Reads file packets through the base read action, then compares the operation's accumulated data
 * size with the expected total; once reached, the counter is reset, an optional repeat attribute
 * is set to "STOP" and the ProcessData hook runs, while end of file reached first raises an error.
 */
using System;
using System.Collections.Generic;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Operation
{
  public class ReadFileAction : ReadDataAction 
  {
    public ReadFileAction( string key, OperationBase operation )
      : base( key, operation ) { }

    public String RepeatKey
    {
      get;
      set;
    }              

    public override void DoAction( ICollection< string > receivedPackets )
    {
      base.DoAction( receivedPackets );

      if( this.Operation.DynamicDataSize >= TotalDataSize )
      {
        this.Operation.DynamicDataSize = 0;

        if( RepeatKey != null )
        {
          this.Operation.AddAttribute( RepeatKey, "STOP" );
        }
        ProcessData( );
      }
      else if( EndOfFileReached )
      {
        throw new OperationException( "DS5002", "Could not read enough data for the file size returned." );
      }
    }

    /// <summary>
    /// Hook for subclasses, called once all expected data has arrived.
    /// </summary>
    protected virtual void ProcessData( )
    {
      /// do nothing        
    }

    protected override int ParseDataSize( String size )
    {
      byte[] bytes = ByteUtility.HexStringToBytes( size );
      // Keeps only the low six bits of the first byte, so a first byte of 0xC5 yields 5.
      return ( bytes[ 0 ] & 0x3F );
    }
  }
}
