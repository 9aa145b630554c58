/*
 * Reads and writes the comma-separated text format used by the TextWrite and TextRead methods.
 * Every value, including the last, is written as text followed by a comma. TextReader loads the
 * whole input into one string and moves a cursor from comma to comma, so reads must mirror writes
 * in order and type. TextWriter creates or overwrites a UTF-8 file and must be closed to flush it.
 */
using System;
using System.IO;

public class TextReader {
    int         m_iPos;        //読み込み位置
    string      m_stData;

    public TextReader( Stream stream ) {
        // Disposing the StreamReader also closes the caller's stream, so the stream cannot be
        // reused after construction.
        using ( StreamReader reader = new StreamReader( stream ) ) {
            m_stData = reader.ReadToEnd();
            m_iPos = 0;
        }
    }

    public TextReader( byte[] buffer ) {
        using ( Stream stream = new MemoryStream( buffer ) ) {
            using ( StreamReader reader = new StreamReader( stream ) ) {
                m_stData = reader.ReadToEnd();
                m_iPos = 0;
            }
        }
    }

    public void Close( ) {
        m_stData = null;
    }

    string GetToken( ) {
		// Takes the text from the cursor up to the next comma and moves past it. With data
		// "3,0.5," the first call returns "3" and sets the cursor to 2, and the next returns
		// "0.5". When no comma remains, IndexOf gives -1 and Substring throws.
		int		idx = m_stData.IndexOf( ',',m_iPos );
		int		len = idx - m_iPos;
		string	stToken = m_stData.Substring( m_iPos, len );

		m_iPos = idx + 1;
		
		return stToken;
	}

    public byte ReadByte( ) {
        return Byte.Parse( GetToken() );
    }

	public sbyte ReadSByte( ) {
		return SByte.Parse( GetToken() );
	}
	
    public Int16 ReadInt16( ) {
        return Int16.Parse( GetToken() );
    }

    public UInt16 ReadUInt16( ) {
        return UInt16.Parse( GetToken() );
    }

    public Int32 ReadInt32( ) {
        return Int32.Parse( GetToken() );
    }

  public float ReadFloat( ) {
		return float.Parse( GetToken() );
    }

    public string ReadString( ) {
        return GetToken();
    }
}

public class TextWriter {
    private StreamWriter m_stream;

	public TextWriter( string filename ) {
        // The false argument overwrites an existing file instead of appending to it.
        m_stream = new StreamWriter( filename, false, System.Text.Encoding.UTF8 );
    }

    public void Close( ) {
        if ( m_stream != null ) {
            m_stream.Close( );
            m_stream = null;
        }
    }

    public void WriteByte( byte val ) {
        // The cast to int makes the value print as decimal digits.
        m_stream.Write( (int)val );WriteCannma( );
    }

    public void WriteSByte( sbyte val ) {
        m_stream.Write( (int)val );WriteCannma( );
    }

    public void WriteInt16( Int16 val ) {
        m_stream.Write( (int)val );WriteCannma( );
    }

    public void WriteUInt16( UInt16 val ) {
        m_stream.Write( (int)val );WriteCannma( );
    }
    public void WriteInt32( Int32 val ) {
        m_stream.Write( (int)val );WriteCannma( );
    }

    public void WriteFloat( float val ) {
		m_stream.Write( val );WriteCannma( );
    }
	
    public void WriteString( string val ) {
        // Strings are written unescaped, so a comma inside a value splits it into two tokens on
        // reading.
        m_stream.Write( val );WriteCannma( );
    }

	public void WriteCannma() {
		m_stream.Write(",");
	}
}
