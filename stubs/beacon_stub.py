#!/usr/bin/env python3
"""Stand-in for the Beacon AMA web service, for running Beacon Read Writer on this machine.

It is not the service. It keeps its tokens and reports in memory and builds every report from a
CSV data file, taking for each service point the reading nearest the asked date.

    python3 stubs/beacon_stub.py PORT CLIENT_ID CLIENT_SECRET DATA_FILE

PORT 0 takes a free port. The first line printed gives the address it listens on.
"""
import csv
import json
import secrets
import sys
from datetime import datetime, timedelta, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

TOKEN_PATH = '/api/v3/client'
READ_PATH = '/v2/eds/read'
STATUS_PATH = '/v2/eds/status/'
REPORT_PATH = '/v2/eds/report/'


def parse_time(text):
    """An ISO 8601 time; one without an offset is taken as UTC."""
    when = datetime.fromisoformat(text.strip().replace('Z', '+00:00'))
    return when.astimezone(timezone.utc).replace(tzinfo=None) if when.tzinfo else when


def build_report(reads, columns, date, tolerance_hours):
    """For each service point, the reading nearest date within the tolerance, with the asked
    columns (matched without regard to case) under the data's own names."""
    names = {name.lower(): name for name in (reads[0] if reads else {})}
    wanted = []
    for column in columns.split(','):
        name = names.get(column.strip().lower())
        if name and name not in wanted:
            wanted.append(name)
    nearest = {}
    for read in reads:
        gap = abs(parse_time(read['Read_Time']) - date)
        point = (read['Location_ID'], read['Service_Point_ID'])
        if gap <= timedelta(hours=tolerance_hours) and (point not in nearest or gap < nearest[point][0]):
            nearest[point] = (gap, read)
    return [{name: read[name] for name in wanted} for gap, read in nearest.values()]


class BeaconHandler(BaseHTTPRequestHandler):
    client_id = ''
    client_secret = ''
    reads = []
    tokens = set()
    reports = {}

    def answer(self, code, body):
        data = json.dumps(body).encode()
        self.send_response(code)
        self.send_header('Content-Type', 'application/json')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def authorized(self):
        header = self.headers.get('Authorization', '')
        return header.startswith('Bearer ') and header[len('Bearer '):] in self.tokens

    def do_POST(self):
        length = int(self.headers.get('Content-Length', 0))
        form = {key: values[0] for key, values in parse_qs(self.rfile.read(length).decode()).items()}
        if self.path == TOKEN_PATH:
            if form.get('grant_type') != 'client_credentials':
                return self.answer(400, {'error': 'unsupported_grant_type'})
            if form.get('client_id') != self.client_id or form.get('client_secret') != self.client_secret:
                return self.answer(401, {'error': 'invalid_client'})
            token = secrets.token_hex(16)
            self.tokens.add(token)
            return self.answer(200, {'access_token': token, 'expires_in': 3600, 'token_type': 'Bearer'})
        if self.path == READ_PATH:
            if not self.authorized():
                return self.answer(401, {'error': 'invalid_token'})
            if form.get('Output_Format', 'json') != 'json':
                return self.answer(400, {'error': 'Output_Format must be json'})
            try:
                date = parse_time(form['Date']) if 'Date' in form else datetime.utcnow()
                tolerance = int(form['Tolerance'])
            except (KeyError, ValueError) as error:
                return self.answer(400, {'error': 'bad Date or Tolerance: %s' % error})
            columns = form.get('Header_Columns', ','.join(self.reads[0]) if self.reads else '')
            report_id = secrets.token_hex(8)
            self.reports[report_id] = {'results': build_report(self.reads, columns, date, tolerance), 'progress': 0}
            return self.answer(202, {'statusUrl': STATUS_PATH + report_id})
        self.answer(404, {'error': 'not found'})

    def do_GET(self):
        if not self.authorized():
            return self.answer(401, {'error': 'invalid_token'})
        if self.path.startswith(STATUS_PATH):
            report_id = self.path[len(STATUS_PATH):]
            report = self.reports.get(report_id)
            if report is None:
                return self.answer(200, {'state': 'exception', 'message': 'Unknown report ' + report_id})
            # Each status check moves the build on by half.
            report['progress'] = min(100, report['progress'] + 50)
            if report['progress'] < 100:
                return self.answer(200, {'state': 'run', 'progress': {'percentComplete': report['progress']}})
            return self.answer(200, {'state': 'done', 'reportUrl': REPORT_PATH + report_id})
        report = self.reports.get(self.path[len(REPORT_PATH):]) if self.path.startswith(REPORT_PATH) else None
        if report is None or report['progress'] < 100:
            return self.answer(404, {'error': 'not found'})
        self.answer(200, {'results': report['results']})


def main():
    port, BeaconHandler.client_id, BeaconHandler.client_secret, data_file = sys.argv[1:5]
    with open(data_file, newline='') as data:
        BeaconHandler.reads = list(csv.DictReader(data))
    server = ThreadingHTTPServer(('127.0.0.1', int(port)), BeaconHandler)
    print('Beacon stand-in listening on http://127.0.0.1:%d' % server.server_port, flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
