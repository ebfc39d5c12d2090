# Stand-in for Microsoft SQL Server (a stand-in, not the product).
#
# Speaks TDS 7.4 (Microsoft's MS-TDS) on 127.0.0.1 to System.Data.SqlClient and hands the SQL to
# SQLite: one SQLite file per database name (Initial Catalog) in the data folder, made from
# <db>/schema.sql on first use. Text columns get the collation TRCI (Turkish, case-insensitive);
# lower/upper/LIKE know the Turkish letters (ı/I, i/İ). SQL batches and sp_executesql run after a
# few T-SQL idioms are translated (top(n), (NOLOCK), GETDATE(), dbo., statements on separate
# lines); an RPC of procedure p runs <db>/procedures/p.sql statement by statement with the call's
# parameters bound by name (missing or defaulted ones bind NULL). Transactions, errors and
# results of any size are sent as SQL Server sends them.
#
#   python3 stubs/SqlServer/sqlserver.py --port 14330 --data .data/sql --db db
import argparse, os, re, socket, sqlite3, struct, threading, uuid
from datetime import datetime, timedelta
from decimal import Decimal, ROUND_HALF_UP

PACKET = 8000
COLL = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # SQL_Latin1_General_CP1_CI_AS (client side only)
ARGS = None
CREATE_LOCK = threading.Lock()

# ---------------------------------------------------------------- Turkish text rules
def tr_lower(s): return s.replace('I', 'ı').replace('İ', 'i').lower()
def tr_upper(s): return s.replace('i', 'İ').replace('ı', 'I').upper()
SORT = str.maketrans({'ç': 'c\x7f', 'ğ': 'g\x7f', 'ı': 'h\x7f', 'ö': 'o\x7f', 'ş': 's\x7f', 'ü': 'u\x7f'})

def trci(a, b):
    a, b = tr_lower(a).translate(SORT), tr_lower(b).translate(SORT)
    return (a > b) - (a < b)

LIKE_CACHE = {}
def like(pat, val, esc=None):
    if pat is None or val is None: return None
    key = (pat, esc)
    rx = LIKE_CACHE.get(key)
    if rx is None:
        p, out, i = tr_lower(str(pat)), '', 0
        while i < len(p):
            c = p[i]
            if esc and c == esc and i + 1 < len(p): out += re.escape(p[i + 1]); i += 1
            elif c == '%': out += '.*'
            elif c == '_': out += '.'
            elif c == '[' and ']' in p[i + 1:]:
                j = p.index(']', i + 1); body = p[i + 1:j]
                neg = body.startswith('^'); body = body[1:] if neg else body
                out += '[' + ('^' if neg else '') + body.replace('\\', '\\\\') + ']'; i = j
            else: out += re.escape(c)
            i += 1
        rx = LIKE_CACHE[key] = re.compile(out, re.S)
    return 1 if rx.fullmatch(tr_lower(str(val))) else 0

def now_text(): return datetime.now().strftime('%Y-%m-%d %H:%M:%S.%f')[:-3]

def connect(path):
    db = sqlite3.connect(path, timeout=15, isolation_level=None, check_same_thread=False)
    db.create_collation('TRCI', trci)
    db.create_function('lower', 1, lambda s: tr_lower(s) if isinstance(s, str) else s, deterministic=True)
    db.create_function('upper', 1, lambda s: tr_upper(s) if isinstance(s, str) else s, deterministic=True)
    db.create_function('like', 2, like, deterministic=True)
    db.create_function('like', 3, like, deterministic=True)
    db.create_function('getdate', 0, now_text)
    return db

# ---------------------------------------------------------------- SQL text
def split_semicolons(text):
    """SQLite statements separated by ';' (strings, comments respected)."""
    out, cur = [], ''
    for part in text.split(';'):
        cur += part + ';'
        if sqlite3.complete_statement(cur):
            if cur.strip(' \t\r\n;'): out.append(cur)
            cur = ''
    if cur.strip(' \t\r\n;'): out.append(cur[:-1])
    return out

STARTERS = {'select', 'insert', 'update', 'delete', 'create', 'drop', 'alter', 'replace', 'pragma',
            'begin', 'commit', 'rollback'}
def balanced(s):
    s = re.sub(r"'[^']*'", '', s)
    return "'" not in s and s.count('(') == s.count(')')

def split_lines(text):
    """T-SQL batch: a line starting with a statement keyword starts a new statement."""
    out, cur = [], ''
    for line in text.splitlines():
        w = (re.match(r'\s*(\w+)', line) or [None, ''])[1].lower()
        if cur.strip() and w in STARTERS and balanced(cur):
            joined = w == 'select' and (re.search(r'\b(union|all|except|intersect|as)\s*$', cur, re.I)
                     or (re.match(r'\s*(insert|replace|with|create)\b', cur, re.I)
                         and not re.search(r'\b(select|values)\b', cur, re.I)))
            if not joined: out.append(cur); cur = ''
        cur += line + '\n'
    if cur.strip(): out.append(cur)
    return out

def end_of_query(s, i):
    depth = 0
    while i < len(s):
        c = s[i]
        if c == "'":
            j = s.find("'", i + 1); i = len(s) if j < 0 else j
        elif c == '(': depth += 1
        elif c == ')':
            if depth == 0: return i
            depth -= 1
        elif c == ';' and depth == 0: return i
        i += 1
    return len(s)

def tsql(s):
    s = re.sub(r'\[?\bdbo\]?\.', '', s, flags=re.I)
    s = re.sub(r'(\bwith\s*)?\(\s*nolock\s*\)', ' ', s, flags=re.I)
    tops = list(re.finditer(r'\bselect\s+(?:distinct\s+)?(top\s*(?:\(\s*(\d+)\s*\)|(\d+)\b))', s, re.I))
    for m in reversed(tops):  # select top(n) ... -> select ... LIMIT n (at the end of its (sub)query)
        end = end_of_query(s, m.end())
        s = s[:end].rstrip() + ' LIMIT %s ' % (m.group(2) or m.group(3)) + s[end:]
        s = s[:m.start(1)] + s[m.end(1):]
    return s

def batch_statements(text):
    return [tsql(st) for chunk in split_semicolons(text) for st in split_lines(chunk)]

# ---------------------------------------------------------------- column types
def kind_of(decl):
    m = re.match(r'\s*(\w+)\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+))?\s*\))?', decl or '')
    if not m: return None
    base, a, b = m.group(1).upper(), (m.group(2) or '').upper(), m.group(3)
    if base in ('INT', 'INTEGER'): return ('int', 4)
    if base == 'BIGINT': return ('int', 8)
    if base == 'SMALLINT': return ('int', 2)
    if base == 'TINYINT': return ('int', 1)
    if base in ('DECIMAL', 'NUMERIC'): return ('dec', int(a) if a.isdigit() else 18, int(b or 0))
    if base in ('MONEY', 'SMALLMONEY'): return ('dec', 19, 4)
    if base in ('BIT', 'BOOLEAN'): return ('bit',)
    if base in ('DATETIME', 'DATE', 'SMALLDATETIME', 'DATETIME2'): return ('dt',)
    if base in ('FLOAT', 'REAL', 'DOUBLE'): return ('flt',)
    if base == 'UNIQUEIDENTIFIER': return ('guid',)
    big = a == 'MAX' or (a.isdigit() and int(a) > 4000)
    if base in ('VARBINARY', 'BINARY', 'IMAGE', 'BLOB'): return ('bin', big or base in ('IMAGE', 'BLOB'))
    if base in ('NVARCHAR', 'VARCHAR', 'NCHAR', 'CHAR', 'TEXT', 'NTEXT', 'XML', 'SYSNAME'):
        return ('str', big or base in ('TEXT', 'NTEXT', 'XML'))
    return None

def parse_dt(s):
    s = s.strip()
    try:
        return datetime.fromisoformat(s).replace(tzinfo=None)
    except ValueError:
        for f in ('%d.%m.%Y %H:%M:%S', '%d.%m.%Y %H:%M', '%d.%m.%Y'):
            try: return datetime.strptime(s, f)
            except ValueError: pass
    raise ValueError('not a date: ' + s)

def conv(kind, v):
    """The value as the kind needs it; raises when it does not fit (the column is then inferred)."""
    if v is None: return None
    k = kind[0]
    if isinstance(v, bytes) and k not in ('bin', 'guid'): raise ValueError
    if k == 'int':
        if isinstance(v, float) and not v.is_integer(): raise ValueError
        v = int(v) if not isinstance(v, str) else int(v.strip())
        if not -(1 << (8 * kind[1] - 1)) <= v < (1 << (8 * kind[1] - 1)) or (kind[1] == 1 and v < 0): raise ValueError
        return v
    if k == 'dec':
        d = Decimal(str(v).strip()).quantize(Decimal(1).scaleb(-kind[2]), ROUND_HALF_UP)
        if abs(d.scaleb(kind[2])) >= 10 ** 38: raise ValueError
        return d
    if k == 'bit':
        if isinstance(v, str):
            t = v.strip().lower()
            if t in ('1', 'true'): return 1
            if t in ('0', 'false'): return 0
            raise ValueError
        return 1 if v else 0
    if k == 'dt':
        if not isinstance(v, str): raise ValueError
        return parse_dt(v) if v.strip() else DT0  # '' reads as 1900-01-01, as SQL Server converts it
    if k == 'flt': return float(v)
    if k == 'guid': return uuid.UUID(bytes_le=v).bytes_le if isinstance(v, bytes) else uuid.UUID(str(v).strip()).bytes_le
    if k == 'str': return v if isinstance(v, str) else str(v)
    if k == 'bin': return v if isinstance(v, bytes) else str(v).encode('utf-8')

def infer(values):
    vs = [v for v in values if v is not None]
    if vs and all(isinstance(v, int) for v in vs): return ('int', 8)
    if vs and all(isinstance(v, (int, float)) for v in vs): return ('flt',)
    if vs and all(isinstance(v, bytes) for v in vs): return ('bin', any(len(v) > 8000 for v in vs))
    return ('str', False)

def dec_len(p): return 5 if p <= 9 else 9 if p <= 19 else 13 if p <= 28 else 17

def type_info(kind):
    k = kind[0]
    if k == 'int': return bytes([0x26, kind[1]])
    if k == 'dec': return bytes([0x6A, dec_len(kind[1]), kind[1], kind[2]])
    if k == 'bit': return b'\x68\x01'
    if k == 'dt': return b'\x6F\x08'
    if k == 'flt': return b'\x6D\x08'
    if k == 'guid': return b'\x24\x10'
    if k == 'str': return b'\xE7' + struct.pack('<H', 0xFFFF if kind[1] else 8000) + COLL
    return b'\xA5' + struct.pack('<H', 0xFFFF if kind[1] else 8000)

DT0 = datetime(1900, 1, 1)
def encode(kind, v):
    k = kind[0]
    if k in ('str', 'bin'):
        data = v.encode('utf-16-le') if k == 'str' and v is not None else v
        if not kind[1]: return b'\xff\xff' if v is None else struct.pack('<H', len(data)) + data
        if v is None: return b'\xff' * 8
        return struct.pack('<Q', len(data)) + (struct.pack('<I', len(data)) + data if data else b'') + b'\0\0\0\0'
    if v is None: return b'\x00'
    if k == 'int': return bytes([kind[1]]) + v.to_bytes(kind[1], 'little', signed=kind[1] != 1)
    if k == 'dec':
        n = dec_len(kind[1])
        return bytes([n, 0 if v < 0 else 1]) + int(abs(v.scaleb(kind[2]))).to_bytes(n - 1, 'little')
    if k == 'bit': return bytes([1, v])
    if k == 'dt':
        d = v - DT0
        ticks = round((d.seconds + d.microseconds / 1e6) * 300)
        days = d.days + ticks // (300 * 86400)
        return b'\x08' + struct.pack('<iI', days, ticks % (300 * 86400))
    if k == 'flt': return b'\x08' + struct.pack('<d', v)
    if k == 'guid': return b'\x10' + v

# ---------------------------------------------------------------- tokens
def bvarchar(s):
    s = s[:255]
    return bytes([len(s)]) + s.encode('utf-16-le')

def done(tok, status, curcmd, count):
    return struct.pack('<BHHQ', tok, status, curcmd, count)

def envchange(typ, new, old):
    body = bytes([typ]) + new + old
    return b'\xE3' + struct.pack('<H', len(body)) + body

def error_token(msg, number=50000):
    msg = msg[:4000]
    body = struct.pack('<iBBH', number, 1, 16, len(msg)) + msg.encode('utf-16-le') + bvarchar('SQLITE') + bvarchar('') + struct.pack('<i', 1)
    return b'\xAA' + struct.pack('<H', len(body)) + body

def result_set(names, rows, types):
    out = bytearray(b'\x81' + struct.pack('<H', len(names)))
    cols = []
    for i, name in enumerate(names):
        raw = [r[i] for r in rows]
        kind = kind_of(types.get(name.lower())) or infer(raw)
        try: vals = [conv(kind, v) for v in raw]
        except Exception:
            kind = infer(raw); vals = [conv(kind, v) for v in raw]
        if kind[0] == 'str' and not kind[1] and any(v is not None and len(v) > 4000 for v in vals): kind = ('str', True)
        if kind[0] == 'bin' and not kind[1] and any(v is not None and len(v) > 8000 for v in vals): kind = ('bin', True)
        cols.append((kind, vals))
        out += struct.pack('<IH', 0, 1) + type_info(kind) + bvarchar(name or '')
    for r in range(len(rows)):
        out += b'\xD1'
        for kind, vals in cols: out += encode(kind, vals[r])
    return out

# ---------------------------------------------------------------- request parsing
def read_param(b, p):
    """One RPC parameter: returns (name, value, p)."""
    n = b[p]; name = b[p + 1:p + 1 + 2 * n].decode('utf-16-le'); p += 1 + 2 * n
    flags, t = b[p], b[p + 1]; p += 2
    fixed = {0x30: '<B', 0x34: '<h', 0x38: '<i', 0x7F: '<q', 0x32: '<B', 0x3E: '<d', 0x3B: '<f'}
    if t in fixed:
        size = struct.calcsize(fixed[t]); v = struct.unpack_from(fixed[t], b, p)[0]; p += size
    elif t in (0x26, 0x68, 0x6D, 0x6F, 0x24, 0x6A, 0x6C):
        scale = b[p + 2] if t in (0x6A, 0x6C) else 0
        p += 3 if t in (0x6A, 0x6C) else 1
        ln = b[p]; raw = b[p + 1:p + 1 + ln]; p += 1 + ln
        if ln == 0: v = None
        elif t == 0x26: v = int.from_bytes(raw, 'little', signed=ln != 1)
        elif t == 0x68: v = 1 if raw[0] else 0
        elif t == 0x6D: v = struct.unpack('<d' if ln == 8 else '<f', raw)[0]
        elif t == 0x24: v = str(uuid.UUID(bytes_le=bytes(raw))).upper()
        elif t == 0x6F:
            days, part = struct.unpack('<iI', raw) if ln == 8 else struct.unpack('<HH', raw)
            ms = round(part * 10 / 3) if ln == 8 else part * 60000
            v = (DT0 + timedelta(days=days, milliseconds=ms)).strftime('%Y-%m-%d %H:%M:%S.%f')[:-3]
        else:
            d = Decimal(int.from_bytes(raw[1:], 'little')).scaleb(-scale) * (1 if raw[0] else -1)
            v = int(d) if d == d.to_integral_value() else float(d)
    elif t in (0xE7, 0xEF, 0xA7, 0xAF, 0xA5, 0xAD):
        maxlen = struct.unpack_from('<H', b, p)[0]; p += 2
        if t not in (0xA5, 0xAD): p += 5
        if maxlen == 0xFFFF:  # PLP: total length, then chunks ended by a zero length
            total = struct.unpack_from('<Q', b, p)[0]; p += 8
            raw = None if total == 0xFFFFFFFFFFFFFFFF else bytearray()
            while raw is not None:
                ln = struct.unpack_from('<I', b, p)[0]; p += 4
                if ln == 0: break
                raw += b[p:p + ln]; p += ln
        else:
            ln = struct.unpack_from('<H', b, p)[0]; p += 2
            raw = None if ln == 0xFFFF else b[p:p + ln]; p += 0 if raw is None else ln
        if raw is None: v = None
        elif t in (0xE7, 0xEF): v = bytes(raw).decode('utf-16-le')
        elif t in (0xA7, 0xAF): v = bytes(raw).decode('cp1252', 'replace')
        else: v = bytes(raw)
    else:
        raise ValueError('Parametre tipi desteklenmiyor: 0x%02X' % t)
    if flags & 0x02: v = None  # sent as a default (C# null)
    return name, v, p

class Params(dict):
    """Bound by name, case-insensitive; a name not sent binds NULL."""
    def __missing__(self, key): return dict.get(self, key.lower())

# ---------------------------------------------------------------- one client connection
class Istemci:
    def __init__(self, sock):
        self.sock, self.db, self.types, self.tran = sock, None, {}, 0

    def recv(self, n):
        buf = bytearray()
        while len(buf) < n:
            chunk = self.sock.recv(n - len(buf))
            if not chunk: raise ConnectionError
            buf += chunk
        return buf

    def read_message(self):
        data, first = bytearray(), None
        while True:
            typ, status, length = struct.unpack('>BBH', self.recv(8)[:4])
            first = first or (typ, status)
            data += self.recv(length - 8)
            if status & 0x01: return first[0], first[1], data

    def send(self, data, typ=0x04):
        size, out = PACKET - 8, bytearray()
        parts = [data[i:i + size] for i in range(0, len(data), size)] or [b'']
        for i, part in enumerate(parts):
            out += struct.pack('>BBHHBB', typ, 1 if i == len(parts) - 1 else 0, len(part) + 8, 0x33, (i + 1) & 0xFF, 0) + part
        self.sock.sendall(out)

    def serve(self):
        try:
            while True:
                typ, status, data = self.read_message()
                if typ == 0x12: self.send(self.prelogin())
                elif typ == 0x10: self.send(self.login(data))
                elif typ == 0x06: self.send(done(0xFD, 0x20, 0, 0))  # attention
                else:
                    if status & 0x08 and self.db and self.db.in_transaction: self.db.rollback()  # pooled reset
                    skip = struct.unpack_from('<I', data, 0)[0]  # ALL_HEADERS
                    body = data[skip:]
                    if typ == 0x01: self.send(self.run(batch_statements(body.decode('utf-16-le')), Params(), False))
                    elif typ == 0x03: self.send(self.rpc(body))
                    elif typ == 0x0E: self.send(self.transaction(body))
                    else: self.send(error_token('Desteklenmeyen istek: 0x%02X' % typ) + done(0xFD, 2, 0, 0))
        except (ConnectionError, OSError):
            pass
        finally:
            if self.db: self.db.close()
            self.sock.close()

    def prelogin(self):
        opts = [(0, b'\x10\x00\x03\xe8\x00\x00'), (1, b'\x02'), (2, b'\x00'), (3, b'\0\0\0\0'), (4, b'\x00')]
        head, body, off = bytearray(), bytearray(), len(opts) * 5 + 1
        for tok, val in opts:
            head += struct.pack('>BHH', tok, off + len(body), len(val)); body += val
        return bytes(head) + b'\xff' + bytes(body)

    def login(self, data):
        off, cch = struct.unpack_from('<HH', data, 68)
        name = bytes(data[off:off + 2 * cch]).decode('utf-16-le') or 'master'
        try: self.open(name)
        except Exception as e:
            return error_token('Veritabanı açılamadı: %s' % e, 4060) + done(0xFD, 2, 0, 0)
        ack = b'\x01\x74\x00\x00\x04' + bvarchar('Microsoft SQL Server') + b'\x10\x00\x03\xe8'
        return (envchange(1, bvarchar(name), bvarchar('master')) + envchange(7, b'\x05' + COLL, b'\x00')
                + b'\xAD' + struct.pack('<H', len(ack)) + ack
                + envchange(4, bvarchar(str(PACKET)), bvarchar('4096')) + done(0xFD, 0, 0, 0))

    def open(self, name):
        os.makedirs(ARGS.data, exist_ok=True)
        path = os.path.join(ARGS.data, re.sub(r'[^\w.-]', '_', name) + '.sqlite')
        with CREATE_LOCK:
            if not os.path.exists(path):
                tmp = path + '.new'
                if os.path.exists(tmp): os.remove(tmp)
                db = connect(tmp)
                try:
                    db.execute('PRAGMA journal_mode=WAL')
                    db.executescript(schema_script())
                finally: db.close()
                os.replace(tmp, path)
        self.db = connect(path)
        for (table,) in self.db.execute("SELECT name FROM sqlite_master WHERE type IN ('table','view')").fetchall():
            for col in self.db.execute('PRAGMA table_info("%s")' % table.replace('"', '""')).fetchall():
                self.types.setdefault(col[1].lower(), col[2])

    def run(self, statements, params, rpc):
        """Runs the statements one by one; rows of each row-producing one become a result set."""
        out, tok, last = bytearray(), 0xFF if rpc else 0xFD, None
        try:
            for sql in statements:
                cur = self.db.execute(sql, params)
                if cur.description is not None:
                    rows = cur.fetchall()
                    out += result_set([d[0] for d in cur.description], rows, self.types)
                    last = len(out); out += done(tok, 0x11, 0xC1, len(rows))
                elif cur.rowcount >= 0:
                    last = len(out); out += done(tok, 0x11, 0xC3, cur.rowcount)
                else:
                    last = len(out); out += done(tok, 0x01, 0, 0)
        except Exception as e:
            out += error_token(str(e))
            return out + (b'\x79\0\0\0\0' + done(0xFE, 0x02, 0, 0) if rpc else done(0xFD, 0x02, 0, 0))
        if rpc: return out + b'\x79\0\0\0\0' + done(0xFE, 0, 0, 0)
        if last is None: return out + done(0xFD, 0, 0, 0)
        out[last + 1] &= 0xFE  # the batch's last DONE is final
        return out

    def rpc(self, b):
        n = struct.unpack_from('<H', b, 0)[0]
        if n == 0xFFFF: proc_id, name, p = struct.unpack_from('<H', b, 2)[0], None, 4
        else: proc_id, name, p = None, bytes(b[2:2 + 2 * n]).decode('utf-16-le'), 2 + 2 * n
        p += 2  # option flags
        params = []
        try:
            while p < len(b) and b[p] not in (0x80, 0xFF):
                pname, v, p = read_param(b, p); params.append((pname, v))
        except Exception as e:
            return error_token(str(e)) + b'\x79\0\0\0\0' + done(0xFE, 0x02, 0, 0)
        named = Params((k.lstrip('@').lower(), v) for k, v in params if k)
        if proc_id == 10 or (name or '').lower() == 'sp_executesql':
            return self.run(batch_statements(params[0][1] or ''), named, True)
        if name is None:
            return error_token('Desteklenmeyen yordam: %d' % proc_id) + b'\x79\0\0\0\0' + done(0xFE, 0x02, 0, 0)
        pname = re.sub(r'^(dbo\.)', '', name.replace('[', '').replace(']', ''), flags=re.I)
        path = proc_file(pname)
        if path is None:
            return error_token("Could not find stored procedure '%s'." % pname, 2812) + b'\x79\0\0\0\0' + done(0xFE, 0x02, 0, 0)
        with open(path, encoding='utf-8-sig') as f:
            return self.run([tsql(s) for s in split_semicolons(f.read())], named, True)

    def transaction(self, b):
        req = struct.unpack_from('<H', b, 0)[0]
        try:
            if req == 5:
                self.db.execute('BEGIN IMMEDIATE')
                self.tran += 1
                desc = struct.pack('<Q', self.tran)
                return envchange(8, b'\x08' + desc, b'\x00') + done(0xFD, 0, 0, 0)
            desc = struct.pack('<Q', self.tran)
            if req == 7:
                self.db.execute('COMMIT')
                return envchange(9, b'\x00', b'\x08' + desc) + done(0xFD, 0, 0, 0)
            if req == 8:
                if self.db.in_transaction: self.db.execute('ROLLBACK')
                return envchange(10, b'\x00', b'\x08' + desc) + done(0xFD, 0, 0, 0)
            raise ValueError('Desteklenmeyen işlem isteği: %d' % req)
        except Exception as e:
            return error_token(str(e)) + done(0xFD, 0x02, 0, 0)

def proc_file(name):
    folder = os.path.join(ARGS.db, 'procedures')
    if os.path.isfile(os.path.join(folder, name + '.sql')): return os.path.join(folder, name + '.sql')
    for f in os.listdir(folder) if os.path.isdir(folder) else []:
        if f.lower() == (name + '.sql').lower(): return os.path.join(folder, f)
    return None

TEXT_TYPE = re.compile(r'\b(N?VARCHAR|N?CHAR|N?TEXT|UNIQUEIDENTIFIER)\b(\s*\(\s*(?:\d+|MAX)\s*\))?+(?!\s*COLLATE)', re.I)
def schema_script():
    """db/schema.sql with COLLATE TRCI added to the text columns of each CREATE TABLE."""
    path = os.path.join(ARGS.db, 'schema.sql')
    if not os.path.exists(path): return ''
    with open(path, encoding='utf-8-sig') as f:
        parts = split_semicolons(f.read())
    def table(s):  # (MAX) is no SQLite type argument: kept as a length over 4000
        s = TEXT_TYPE.sub(lambda m: m.group(0) + ' COLLATE TRCI', s)
        return re.sub(r'\(\s*MAX\s*\)', '(2147483647)', s, flags=re.I)
    return '\n'.join(table(s) if re.match(r'\s*CREATE\s+TABLE', re.sub(r'^\s*--.*$', '', s, flags=re.M), re.I) else s
                     for s in parts)

def main():
    global ARGS
    ap = argparse.ArgumentParser(description='SQL Server stand-in (TDS -> SQLite)')
    ap.add_argument('--port', type=int, default=14330)
    ap.add_argument('--data', default='.data/sql')
    ap.add_argument('--db', default='db')
    ARGS = ap.parse_args()
    srv = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    srv.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    srv.bind(('127.0.0.1', ARGS.port))
    srv.listen(32)
    print('SQL Server stand-in on 127.0.0.1:%d (data %s, db %s)' % (ARGS.port, ARGS.data, ARGS.db), flush=True)
    while True:
        sock, _ = srv.accept()
        sock.setsockopt(socket.IPPROTO_TCP, socket.TCP_NODELAY, 1)
        threading.Thread(target=Istemci(sock).serve, daemon=True).start()

if __name__ == '__main__':
    main()
